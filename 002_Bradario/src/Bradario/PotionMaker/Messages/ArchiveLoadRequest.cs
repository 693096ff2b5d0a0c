using System.IO;
using Jallelix;

namespace Bradario.PotionMaker.Messages
{
    /// <summary>
    /// Asks for the cloud save of the gamer the header names (0: of the account the session signed in with); the reply is an ArchiveLoadResponse.
    /// </summary>
    [Message(1024)]
    public sealed class ArchiveLoadRequest : Callbacks.ServerMessage
    {
        public ArchiveLoadRequest(Callbacks.MessageHeader header) : base(header)
        {
        }

        public ArchiveLoadRequest(BinaryReader reader) : base(reader)
        {
        }
    }
}
