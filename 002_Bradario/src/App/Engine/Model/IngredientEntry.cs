/*
 * Tracks one achievement for one city, with a state that is not stored but worked out on each
 * GetState call from the received flag and the city's live totals. An entry therefore moves from
 * Locked to Achieved as soon as its counter meets the target, with no call needed. Deliver is the
 * only method that sets received; it pays the ticket and ruby rewards and fixes the state at
 * Received. Only the definition id and the received flag are saved, and everything else is read
 * back from the city.
 */
using System.IO;
using Collections;
using Errors;

namespace App.Engine.Model
{
    /// <summary>
    /// A city's progress on one achievement: locked until its target is met, then achieved until
    /// its reward is received.
    /// </summary>
    public sealed class IngredientEntry : IBinaryWritable
    {
        private readonly CityModel city;

        private readonly AchievementDefinition definition;

        /// <summary>
        /// Once true, the entry stays Received whatever the counters say, and WriteTo saves the
        /// flag.
        /// </summary>
        private bool received;

        public IngredientEntry(CityModel city, AchievementDefinition definition, bool received)
        {
            this.city = city;
            this.definition = definition;
            this.received = received;
        }

        public AchievementDefinition GetIngredient()
        {
            return this.definition;
        }

        public AchievementStatus GetState()
        {
            // Checked first, so a received entry never reads as Locked, even if a live total such
            // as the stock later falls below the target.
            if (this.received)
            {
                return AchievementStatus.Received;
            }
            return this.IsReached() ? AchievementStatus.Achieved : AchievementStatus.Locked;
        }

        /// <summary>
        /// Grants the reward of an achieved entry; refused while the target is not met or once
        /// received.
        /// </summary>
        public void Deliver()
        {
            // Refuses Locked and Received alike, so the reward is paid once; the flag is set
            // before the rewards are added.
            if (this.GetState() != AchievementStatus.Achieved)
            {
                throw new EmptyStateException();
            }
            this.received = true;
            this.city.AddTickets(this.definition.TicketReward);
            this.city.AddRubies(this.definition.RubyReward);
        }

        /// <summary>
        /// Tutorial, Special and Event achievements have no counter and are met only when granted.
        /// </summary>
        private bool IsReached()
        {
            SaveData clock = this.city.Stats;
            int target = this.definition.TargetCount;
            switch (this.definition.Type)
            {
            case AchievementType.CoinsEarned:
                // Measured against TargetCoins, not TargetCount, with the total read from
                // clock.StartedAt.
                return clock.StartedAt >= this.definition.TargetCoins;
            case AchievementType.PotionsCrafted:
                return clock.TotalCrafted() >= target;
            case AchievementType.PotionsSold:
                return clock.TotalSold() >= target;
            case AchievementType.CustomersServed:
                return clock.TotalOrders() >= target;
            case AchievementType.QuestsCompleted:
                return clock.QuestsCompleted >= target;
            case AchievementType.ExplorationsCompleted:
                return clock.ExplorationsCompleted >= target;
            case AchievementType.ItemsGathered:
                return clock.ExplorationsStarted >= target;
            case AchievementType.BattlesWon:
                return clock.QuestsFailed >= target;
            case AchievementType.MaxLevel:
                return this.city.GetMaxRequirement() >= target;
            case AchievementType.PendingAlarms:
                return this.city.FailureStreak >= target;
            case AchievementType.TotalStock:
                return this.city.GetTotalStock() >= target;
            case AchievementType.DaysPlayed:
                return clock.ElapsedHours() / 24 >= target;
            case AchievementType.FairiesSummoned:
                return this.city.Fairies.Count >= target;
            case AchievementType.PolicyCount:
                return this.city.CountMatchingPolicies() >= target;
            // Tutorial, Special, Event and any unlisted type land here and stay Locked, so Deliver
            // refuses them; they reach Received only by being created or loaded with received set.
            default:
                return false;
            }
        }

        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(this.definition.Id);
            writer.Write(this.received);
        }
    }
}
