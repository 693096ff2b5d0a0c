/*
 * Carries a gamer id and that gamer's cloud save; reading undoes Write in the same field order.
 */
using System.IO;
using Jallelix;

namespace Bradario.PotionMaker.Messages
{
    /// <summary>
    /// The gamer asked for and that gamer's cloud save, empty when there is none.
    /// </summary>
    [Message(1025)]
    public sealed class ArchiveLoadResponse : IMessage, IBinarySerializable
    {
        public readonly uint GamerId;
        public readonly byte[] Archive;

        public ArchiveLoadResponse(uint gamerId, byte[] archive)
        {
            this.GamerId = gamerId;
            this.Archive = archive;
        }

        public ArchiveLoadResponse(BinaryReader reader)
        {
            this.GamerId = reader.ReadUInt32();
            // The length prefix is 7-bit encoded: a save under 128 bytes takes one length byte,
            // and a 300-byte save takes two.
            this.Archive = reader.ReadBytes(reader.Read7BitEncodedInt());
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.GamerId);
            // Archive must not be null; its length comes before the bytes.
            writer.Write7BitEncodedInt(this.Archive.Length);
            writer.Write(this.Archive);
        }
    }
}
