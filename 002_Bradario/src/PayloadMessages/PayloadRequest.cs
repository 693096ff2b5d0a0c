using System.IO;
using Jallelix;

namespace PayloadMessages
{
    /// <summary>
    /// A request with a payload; no field of it is read by this client.
    /// </summary>
    [Message(1007)]
    public sealed class PayloadRequest : IMessage, IBinarySerializable
    {
        public PayloadRequest(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
