using System.IO;
using Jallelix;

namespace Bradario.PotionMaker.Messages
{
    /// <summary>
    /// Links the account the session signed in with to the player; the reply is a ConnectGamerResponse.
    /// </summary>
    [Message(1022)]
    public sealed class ConnectGamerRequest : Callbacks.ServerMessage
    {
        public ConnectGamerRequest(Callbacks.MessageHeader header) : base(header)
        {
        }

        public ConnectGamerRequest(BinaryReader reader) : base(reader)
        {
        }
    }
}
