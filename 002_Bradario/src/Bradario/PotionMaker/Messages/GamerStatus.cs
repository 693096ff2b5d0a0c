using System;
using System.IO;
using App.Engine.Events;
using Jallelix;

namespace Bradario.PotionMaker.Messages
{
    /// <summary>
    /// The state of a player's cloud save: the reward the archive holds for the player, the date
    /// of the last upload and the accounts linked to the player.
    /// </summary>
    [Message(1021)]
    public sealed class GamerStatus : IMessage, IBinarySerializable
    {
        public readonly ExplorationResult Archive;
        public readonly DateTime ArchiveDate;
        public readonly ThirdPartyAccount LinkedAccount;

        public GamerStatus(ExplorationResult archive, DateTime archiveDate, ThirdPartyAccount linkedAccount)
        {
            this.Archive = archive;
            this.ArchiveDate = archiveDate;
            this.LinkedAccount = linkedAccount;
        }

        public GamerStatus(BinaryReader reader)
        {
            this.Archive = new ExplorationResult(reader);
            this.ArchiveDate = reader.ReadDateTime();
            this.LinkedAccount = (ThirdPartyAccount)reader.ReadByte();
        }

        public GamerStatus WithArchiveDateNow()
        {
            return new GamerStatus(this.Archive, DateTime.UtcNow, this.LinkedAccount);
        }

        public GamerStatus AddLinkedAccount(ThirdPartyAccount account)
        {
            return new GamerStatus(this.Archive, this.ArchiveDate, this.LinkedAccount | account);
        }

        public void Write(BinaryWriter writer)
        {
            this.Archive.Write(writer);
            writer.Write(this.ArchiveDate);
            writer.Write((byte)this.LinkedAccount);
        }
    }
}
