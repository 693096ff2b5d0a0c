using App.Engine.Events;
using App.Engine.Model;

namespace Model
{
    /// <summary>
    /// An ingredient card: it adds its amount to the open job, or starts a job on its potion.
    /// </summary>
    public sealed class Companion : Costume, IPotionItem
    {
        public readonly int Id;

        /// <summary>
        /// The card's label, also the key of its icon.
        /// </summary>
        public readonly string Name;

        /// <summary>
        /// The order bucket (0 to 2) it is drawn from.
        /// </summary>
        public readonly Tier Tier;

        /// <summary>
        /// The upgrade level of its bucket that lets it be drawn.
        /// </summary>
        public readonly int RequiredLevel;

        public readonly int Amount;

        /// <summary>
        /// The key of the potion it starts, at level 1.
        /// </summary>
        public readonly int PotionKey;

        public Companion(int id, string label, Tier bucket, int level, int amount, int potionKey)
        {
            this.Id = id;
            this.Name = label;
            this.Tier = bucket;
            this.RequiredLevel = level;
            this.Amount = amount;
            this.PotionKey = potionKey;
        }

        public Equipment GetPotion()
        {
            return IdConverter.FindByKey(this.PotionKey);
        }

        public string GetName()
        {
            return this.Name;
        }

        public string Key
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Companions have no description or summary.
        /// </summary>
        public string GetDescription()
        {
            return string.Empty;
        }

        public string GetSummary()
        {
            return string.Empty;
        }
    }
}
