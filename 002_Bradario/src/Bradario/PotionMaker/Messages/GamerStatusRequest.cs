using System.IO;
using Jallelix;

namespace Bradario.PotionMaker.Messages
{
    /// <summary>
    /// Asks for the state of the player's cloud save; the reply is a GamerStatus.
    /// </summary>
    [Message(1020)]
    public sealed class GamerStatusRequest : Callbacks.ServerMessage
    {
        public GamerStatusRequest(Callbacks.MessageHeader header) : base(header)
        {
        }

        public GamerStatusRequest(BinaryReader reader) : base(reader)
        {
        }
    }
}
