using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// Tells of the session; no field of it is read by this client.
    /// </summary>
    [Message(23)]
    public sealed class SessionMessage : IBinarySerializable, IMessage
    {
        public SessionMessage(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
