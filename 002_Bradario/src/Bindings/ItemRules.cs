using App.Engine.Events;

namespace Bindings
{
    public static class ItemRules
    {
        /// <summary>
        /// True for the tiers orders are drawn from (Unset to Standard); false for the untiered
        /// and the highest.
        /// </summary>
        public static bool IsRegularTier(Tier tier)
        {
            return tier < Tier.Extended;
        }
    }
}
