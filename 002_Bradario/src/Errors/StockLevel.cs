namespace Errors
{
    /// <summary>
    /// One level of a fairy: the counts from Lower up to Upper, and the traits it gives.
    /// </summary>
    public sealed class StockLevel
    {
        public readonly int Level;

        public readonly int Lower;

        public readonly int Upper;

        public readonly Modifier[] Traits;

        public StockLevel(int level, int lower, int upper, Modifier[] traits)
        {
            this.Level = level;
            this.Lower = lower;
            this.Upper = upper;
            this.Traits = traits;
        }

        /// <summary>
        /// How far a count counted from Lower is through the level, from 0 to 1.
        /// </summary>
        public float Ratio(int offset)
        {
            return this.Upper > this.Lower ? System.Math.Min(1f, (float)offset / (this.Upper - this.Lower)) : 1f;
        }
    }
}
