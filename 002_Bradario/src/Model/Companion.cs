using App.Engine.Events;
using App.Engine.Model;

namespace Model
{
    /// <summary>
    /// An ingredient card: it adds its amount to the open job, or starts a job on its potion.
    /// </summary>
    public sealed class Companion : Costume, IPotionItem
    {
        public readonly int buq;

        /// <summary>
        /// The card's label, also the key of its icon.
        /// </summary>
        public readonly string bur;

        /// <summary>
        /// The order bucket (0 to 2) it is drawn from.
        /// </summary>
        public readonly Tier bus;

        /// <summary>
        /// The upgrade level of its bucket that lets it be drawn.
        /// </summary>
        public readonly int a;

        public readonly int B;

        /// <summary>
        /// The key of the potion it starts, at level 1.
        /// </summary>
        public readonly int but;

        public Companion(int id, string label, Tier bucket, int level, int amount, int potionKey)
        {
            this.buq = id;
            this.bur = label;
            this.bus = bucket;
            this.a = level;
            this.B = amount;
            this.but = potionKey;
        }

        public Equipment A()
        {
            return IdConverter.A(this.but);
        }

        public string GetName()
        {
            return this.bur;
        }

        public string Key
        {
            get { return this.bur; }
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
