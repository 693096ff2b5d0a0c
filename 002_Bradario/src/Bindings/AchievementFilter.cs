using App.Engine.Events;

namespace Bindings
{
    /// <summary>
    /// Which upgrades unlock companions: the level caps of the Idle, Busy and Waiting buckets,
    /// whose companions are drawn from the tiers Unset, Minimal and Standard.
    /// </summary>
    public static class AchievementFilter
    {
        public static bool ShouldNotify(StatusLevel group)
        {
            return group == StatusLevel.Idle || group == StatusLevel.Busy || group == StatusLevel.Waiting;
        }

        /// <summary>
        /// The tier of the companions the group's level lets in, as the orders are bucketed.
        /// </summary>
        public static Tier GetRequiredTier(StatusLevel group)
        {
            return (Tier)group;
        }
    }
}
