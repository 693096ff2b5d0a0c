using App.Engine.Events;
using Collections;

namespace App.Engine.Model
{
    /// <summary>
    /// One thing a zone may bring back, with its chance.
    /// </summary>
    public sealed class RewardEntry
    {
        public readonly ChanceValue Chance;

        /// <summary>
        /// The bit of the zone's flags that marks this reward as found.
        /// </summary>
        public readonly int FlagBit;

        /// <summary>
        /// Nonzero when finding it breaks the zone's streak.
        /// </summary>
        public readonly int BreaksStreak;

        private readonly JsonValue reward;

        public RewardEntry(ChanceValue chance, int flag, int breaksStreak, JsonValue reward)
        {
            this.Chance = chance;
            this.FlagBit = flag;
            this.BreaksStreak = breaksStreak;
            this.reward = reward;
        }

        public ExplorationResult CreateResult()
        {
            return new ExplorationResult(this.reward);
        }

        /// <summary>
        /// The kind of chest it comes in: 2 for costumes or fairies, else 0 for coins and 1 for
        /// anything else.
        /// </summary>
        public int GetKind()
        {
            ExplorationResult result = this.CreateResult();
            if (result.Costumes.Count > 0 || result.Fairies.Count > 0)
            {
                return 2;
            }
            return result.Coins > 0 ? 0 : 1;
        }
    }
}
