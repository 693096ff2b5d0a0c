namespace Collections
{
    /// <summary>
    /// A probability held as a whole number of parts out of Full.Raw (one million), so that chances
    /// add up without rounding drift.
    /// </summary>
    public struct ChanceValue : System.IComparable<ChanceValue>
    {
        private const int FullRange = 1000000;

        /// <summary>
        /// A chance that never passes a roll.
        /// </summary>
        public static readonly ChanceValue Zero = new ChanceValue(0);

        /// <summary>
        /// The full range: a chance that always passes a roll.
        /// </summary>
        public static readonly ChanceValue Full = new ChanceValue(FullRange);

        public readonly int Raw;

        public ChanceValue(int raw)
        {
            this.Raw = raw;
        }

        /// <summary>
        /// From a rate, where 1 is certain: 0.25 gives 250000 parts.
        /// </summary>
        public ChanceValue(double rate)
        {
            this.Raw = (int)System.Math.Round(rate * FullRange);
        }

        /// <summary>
        /// From a whole percentage: 10 gives a rate of 0.1.
        /// </summary>
        public static ChanceValue From(int percent)
        {
            return new ChanceValue(percent * (FullRange / 100));
        }

        public double Rate()
        {
            return (double)this.Raw / FullRange;
        }

        public static ChanceValue operator +(ChanceValue lhs, ChanceValue rhs)
        {
            return new ChanceValue(lhs.Raw + rhs.Raw);
        }

        public static bool operator <(ChanceValue lhs, ChanceValue rhs)
        {
            return lhs.Raw < rhs.Raw;
        }

        public static bool operator >(ChanceValue lhs, ChanceValue rhs)
        {
            return lhs.Raw > rhs.Raw;
        }

        public static bool operator <=(ChanceValue lhs, ChanceValue rhs)
        {
            return lhs.Raw <= rhs.Raw;
        }

        public static bool operator >=(ChanceValue lhs, ChanceValue rhs)
        {
            return lhs.Raw >= rhs.Raw;
        }

        public int CompareTo(ChanceValue other)
        {
            return this.Raw.CompareTo(other.Raw);
        }

        /// <summary>
        /// The chance as a percentage with the given number of decimals: 0.25 with none gives
        /// "25%".
        /// </summary>
        public string Format(int decimals)
        {
            return (this.Rate() * 100).ToString("F" + decimals) + "%";
        }
    }
}
