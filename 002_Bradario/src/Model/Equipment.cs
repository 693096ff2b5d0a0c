using App.Engine.Events;
using App.Engine.Model;
using Collections;

namespace Model
{
    /// <summary>
    /// A potion at one level, as the potion datasheet gives it. Its key packs the potion id and
    /// the level: potion 3 at level 2 has key 302.
    /// </summary>
    public sealed class Equipment : Costume, IPotionItem
    {
        private const int LevelsPerId = 100;

        public readonly int PotionKey;

        /// <summary>
        /// The potion id, shared by all its levels; stats are kept under it.
        /// </summary>
        public readonly int PotionId;

        public readonly int Level;

        public readonly Tier Tier;

        /// <summary>
        /// The chance of an enhancement to reach this level.
        /// </summary>
        public readonly ChanceValue Chance;

        /// <summary>
        /// The amount a new job on this potion starts with.
        /// </summary>
        public readonly CoinAmount Amount;

        /// <summary>
        /// How much of the amount carries over when an enhancement reaches this level.
        /// </summary>
        public readonly double CarryRate;

        private readonly string name;

        private readonly string key;

        private readonly string description;

        private readonly int maxLevel;

        public Equipment(int id, int level, int maxLevel, Tier tier, ChanceValue chance, CoinAmount amount, double carry, string name, string key, string description)
        {
            this.PotionKey = ToPotionKey(id, level);
            this.PotionId = id;
            this.Level = level;
            this.maxLevel = maxLevel;
            this.Tier = tier;
            this.Chance = chance;
            this.Amount = amount;
            this.CarryRate = carry;
            this.name = name;
            this.key = key;
            this.description = description;
        }

        public static int ToPotionKey(int id, int level)
        {
            return id * LevelsPerId + level;
        }

        /// <summary>
        /// The potion id in a key.
        /// </summary>
        public static int PotionIdOf(int key)
        {
            return key / LevelsPerId;
        }

        /// <summary>
        /// The level in a key.
        /// </summary>
        public static int LevelOf(int key)
        {
            return key % LevelsPerId;
        }

        /// <summary>
        /// The highest level of this potion.
        /// </summary>
        public int GetMaxLevel()
        {
            return this.maxLevel;
        }

        /// <summary>
        /// True below the highest level.
        /// </summary>
        public bool HasNextLevel()
        {
            return this.Level < this.maxLevel;
        }

        /// <summary>
        /// The next level, or null at the highest.
        /// </summary>
        public Equipment GetNextLevel()
        {
            return this.HasNextLevel() ? IdConverter.FindByKey(ToPotionKey(this.PotionId, this.Level + 1)) : null;
        }

        public string GetName()
        {
            return this.name;
        }

        public string Key
        {
            get { return this.key; }
        }

        public string GetDescription()
        {
            return this.description;
        }

        /// <summary>
        /// A potion's summary is its description.
        /// </summary>
        public string GetSummary()
        {
            return this.description;
        }
    }
}
