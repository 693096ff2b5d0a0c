using System.IO;
using App.Engine.Events;

namespace Bradario.PotionMaker
{
    /// <summary>
    /// One letter of the mailbox. Reward is null for a letter that carries none. A notice may
    /// name an event bundle (Payload) for one event slot (Slot); Slot is -1 when it names none.
    /// </summary>
    public sealed class MailItem
    {
        public readonly int Id;
        public readonly MailKind Kind;
        public readonly bool IsClaimed;
        public readonly ExplorationResult Reward;
        public readonly int Slot;
        public readonly string Payload;

        public MailItem(int id, MailKind kind, bool isClaimed, ExplorationResult reward, int slot, string payload)
        {
            this.Id = id;
            this.Kind = kind;
            this.IsClaimed = isClaimed;
            this.Reward = reward;
            this.Slot = slot;
            this.Payload = payload;
        }

        /// <summary>
        /// Reads what Write writes; a flag tells whether a reward follows.
        /// </summary>
        public MailItem(BinaryReader reader)
        {
            this.Id = reader.ReadInt32();
            this.Kind = (MailKind)reader.ReadByte();
            this.IsClaimed = reader.ReadBoolean();
            this.Reward = reader.ReadBoolean() ? new ExplorationResult(reader) : null;
            this.Slot = reader.ReadInt32();
            this.Payload = reader.ReadString();
        }

        /// <summary>
        /// The same letter, claimed.
        /// </summary>
        public MailItem MarkClaimed()
        {
            return new MailItem(this.Id, this.Kind, true, this.Reward, this.Slot, this.Payload);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.Id);
            writer.Write((byte)this.Kind);
            writer.Write(this.IsClaimed);
            writer.Write(this.Reward != null);
            if (this.Reward != null)
            {
                this.Reward.Write(writer);
            }
            writer.Write(this.Slot);
            writer.Write(this.Payload);
        }
    }
}
