using System.IO;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// A notice from the server; no field of it is read by this client.
    /// </summary>
    [Message(1015)]
    public sealed class NoticeMessage : IMessage, IBinarySerializable
    {
        public NoticeMessage(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
