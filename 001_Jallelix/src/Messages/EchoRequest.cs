using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// Asks the server to send its body back; no field of it is read by this client.
    /// </summary>
    [Message(21)]
    public sealed class EchoRequest : IBinarySerializable, IMessage
    {
        public EchoRequest(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
