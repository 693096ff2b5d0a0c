using Collections;

namespace App.Engine.Model
{
    /// <summary>
    /// An achievement as the datasheet gives it: what it counts, the target, and the reward.
    /// </summary>
    public sealed class AchievementDefinition
    {
        public readonly int Id;

        /// <summary>
        /// The id of the achievement that must come first, or 0.
        /// </summary>
        public readonly int RequiredId;

        public readonly AchievementType Type;

        public readonly int TargetCount;

        public readonly CoinAmount TargetCoins;

        public readonly int RubyReward;

        public readonly int TicketReward;

        /// <summary>
        /// The achievement's id on the sign-in platform.
        /// </summary>
        public readonly string PlatformId;

        private readonly string name;

        public AchievementDefinition(int id, string name, string platformId, AchievementType type, int targetCount, CoinAmount targetCoins, int rubyReward, int ticketReward, int requiredId)
        {
            this.Id = id;
            this.name = name;
            this.PlatformId = platformId;
            this.Type = type;
            this.TargetCount = targetCount;
            this.TargetCoins = targetCoins;
            this.RubyReward = rubyReward;
            this.TicketReward = ticketReward;
            this.RequiredId = requiredId;
        }

        public string GetDisplayName()
        {
            return this.name;
        }
    }
}
