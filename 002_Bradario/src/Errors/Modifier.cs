using App.Engine.Events;
using Collections;

namespace Errors
{
    /// <summary>
    /// A fairy trait: it adds Amount to the effect in Slot, for one tier and level.
    /// </summary>
    public sealed class Modifier
    {
        public readonly SlotIndex Slot;

        public readonly Tier Tier;

        public readonly int Level;

        public readonly ChanceValue Amount;

        public Modifier(SlotIndex slot, Tier tier, int level, ChanceValue amount)
        {
            this.Slot = slot;
            this.Tier = tier;
            this.Level = level;
            this.Amount = amount;
        }
    }
}
