using System;
using App.Engine.Events;
using App.Engine.Model;
using Collections;

namespace Errors
{
    /// <summary>
    /// An exploration zone: what a visit costs, how long it takes and what it may bring back.
    /// </summary>
    public sealed class ExplorationZone : Costume
    {
        public readonly int Id;

        /// <summary>
        /// The explorer level the zone is made for.
        /// </summary>
        public readonly int Level;

        public readonly int GrowthSeconds;

        /// <summary>
        /// The price is Price plus PricePerLevel for each level of the zone, up to PriceCap.
        /// </summary>
        public readonly CoinAmount Price;

        public readonly CoinAmount PricePerLevel;

        public readonly CoinAmount PriceCap;

        public readonly RewardEntry[] Rewards;

        private readonly int prerequisite;

        private readonly string name;

        public ExplorationZone(int id, string name, int level, int growthSeconds, CoinAmount price, CoinAmount pricePerLevel, CoinAmount priceCap, int prerequisite, RewardEntry[] rewards)
        {
            this.Id = id;
            this.name = name;
            this.Level = level;
            this.GrowthSeconds = growthSeconds;
            this.Price = price;
            this.PricePerLevel = pricePerLevel;
            this.PriceCap = priceCap;
            this.prerequisite = prerequisite;
            this.Rewards = rewards;
        }

        /// <summary>
        /// The zone that must be explored first, or null.
        /// </summary>
        public ExplorationZone GetPrerequisite()
        {
            return this.prerequisite != 0 ? ZoneCatalog.FindById(this.prerequisite) : null;
        }

        public int GrowthMilliseconds()
        {
            return this.GrowthSeconds * 1000;
        }

        public TimeSpan GetDuration()
        {
            return TimeSpan.FromSeconds(this.GrowthSeconds);
        }

        public string GetName()
        {
            return this.name;
        }
    }
}
