using System.IO;
using Jallelix;

namespace Bradario.PotionMaker.Messages
{
    /// <summary>
    /// The gamer the signed-in account is linked to, 0 when it could not be linked.
    /// </summary>
    [Message(1023)]
    public sealed class ConnectGamerResponse : IMessage, IBinarySerializable
    {
        public readonly uint GamerId;

        public ConnectGamerResponse(uint gamerId)
        {
            this.GamerId = gamerId;
        }

        public ConnectGamerResponse(BinaryReader reader)
        {
            this.GamerId = reader.ReadUInt32();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.GamerId);
        }
    }
}
