using System.IO;
using Bradario.PotionMaker;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// The client header every game request carries: the member id (0 before the server has
    /// registered this player, which asks the server for a new id), the header's version, the
    /// platform and the language.
    /// </summary>
    public sealed class MessageHeader : IBinarySerializable
    {
        public readonly uint MemberId;
        public readonly int Version;
        public readonly SupportedPlatform Platform;
        public readonly SupportedLanguage Language;

        public MessageHeader(uint memberId, int version, SupportedPlatform platform, SupportedLanguage language)
        {
            MemberId = memberId;
            Version = version;
            Platform = platform;
            Language = language;
        }

        public MessageHeader(BinaryReader reader)
        {
            MemberId = reader.ReadUInt32();
            Version = reader.ReadInt32();
            Platform = (SupportedPlatform)reader.ReadByte();
            Language = (SupportedLanguage)reader.ReadByte();
        }

        /// <summary>
        /// The same header naming another member.
        /// </summary>
        public MessageHeader WithMemberId(uint memberId)
        {
            return new MessageHeader(memberId, Version, Platform, Language);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(MemberId);
            writer.Write(Version);
            writer.Write((byte)Platform);
            writer.Write((byte)Language);
        }
    }
}
