using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// The reply to EchoRequest; no field of it is read by this client.
    /// </summary>
    [Message(22)]
    public sealed class EchoResponse : IBinarySerializable, IMessage
    {
        public EchoResponse(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
