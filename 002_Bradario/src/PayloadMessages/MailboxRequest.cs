using System.IO;
using Jallelix;

namespace PayloadMessages
{
    /// <summary>
    /// Asks for the player's letters; the reply is a MailboxResponse.
    /// </summary>
    [Message(1016)]
    public sealed class MailboxRequest : global::Callbacks.ServerMessage
    {
        public MailboxRequest(global::Callbacks.MessageHeader header) : base(header)
        {
        }

        public MailboxRequest(BinaryReader reader) : base(reader)
        {
        }
    }
}
