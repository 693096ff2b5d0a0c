using System.IO;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// The reply to PayloadRequest; no field of it is read by this client.
    /// </summary>
    [Message(1008)]
    public sealed class PayloadResponse : IMessage, IBinarySerializable
    {
        public PayloadResponse(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
