using App.Engine.Events;
using Callbacks;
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

        /// <summary>
        /// The language key of the text that describes it.
        /// </summary>
        public readonly string Text;

        public Modifier(SlotIndex slot, Tier tier, int level, ChanceValue amount, string text)
        {
            this.Slot = slot;
            this.Tier = tier;
            this.Level = level;
            this.Amount = amount;
            this.Text = text;
        }

        /// <summary>
        /// The translated text, formatted with the amount in percent ({0}) and the level ({1}).
        /// </summary>
        public string GetText()
        {
            return Localizer.Format(this.Text, this.Amount.Rate() * 100.0, this.Level);
        }
    }
}
