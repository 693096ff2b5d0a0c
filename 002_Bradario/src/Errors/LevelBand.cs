namespace Errors
{
    /// <summary>
    /// One experience band of an explorer: the stages from Lower up to Upper make level Level.
    /// </summary>
    public sealed class LevelBand
    {
        public readonly int Level;

        public readonly int Lower;

        public readonly int Upper;

        public LevelBand(int level, int low, int high)
        {
            this.Level = level;
            this.Lower = low;
            this.Upper = high;
        }

        /// <summary>
        /// How full the band is at a stage counted from its start, from 0 to 1. A band with no
        /// width is full.
        /// </summary>
        public float Ratio(int stage)
        {
            return this.Upper > this.Lower ? System.Math.Min(1f, (float)stage / (this.Upper - this.Lower)) : 1f;
        }
    }
}
