/*
 * Keeps a coin amount in a BigInteger so that sums and products never overflow. Values enter
 * through the long and ulong conversions or the internal From, and leave through explicit casts,
 * ToString, or the internal Value that BinaryIO turns into bytes and back. Every operator builds a
 * new instance, and nothing keeps the amount at or above zero.
 */
using System.Numerics;

namespace Collections
{
    /// <summary>
    /// An amount of coins. It has no upper bound, so it keeps growing past the range of long.
    /// </summary>
    public struct CoinAmount : System.IComparable<CoinAmount>, System.IEquatable<CoinAmount>
    {
        /// <summary>
        /// The default struct holds BigInteger zero, so default(CoinAmount) equals Default().
        /// </summary>
        private readonly BigInteger value;

        private CoinAmount(BigInteger value)
        {
            this.value = value;
        }

        /// <summary>
        /// Keeps the whole ulong range, which a long would not: ulong.MaxValue stays positive.
        /// </summary>
        public CoinAmount(ulong value)
        {
            this.value = value;
        }

        internal BigInteger Value
        {
            get { return this.value; }
        }

        internal static CoinAmount From(BigInteger value)
        {
            return new CoinAmount(value);
        }

        /// <summary>
        /// The amount nothing costs: zero.
        /// </summary>
        public static CoinAmount Default()
        {
            return new CoinAmount(BigInteger.Zero);
        }

        /// <summary>
        /// The smaller of the amount and its cap.
        /// </summary>
        public static CoinAmount Min(CoinAmount amount, CoinAmount cap)
        {
            // Equal inputs return cap, which has the same value, so the choice cannot be seen.
            return amount < cap ? amount : cap;
        }

        public static CoinAmount Abs(CoinAmount amount)
        {
            return new CoinAmount(BigInteger.Abs(amount.value));
        }

        /// <summary>
        /// Implicit, so plain long literals such as 500 or -20 can be used wherever an amount is
        /// expected.
        /// </summary>
        public static implicit operator CoinAmount(long value)
        {
            return new CoinAmount(value);
        }

        public static explicit operator long(CoinAmount amount)
        {
            // Throws OverflowException when the amount is outside the range of long, which amounts
            // are free to grow past.
            return (long)amount.value;
        }

        public static explicit operator ulong(CoinAmount amount)
        {
            return (ulong)amount.value;
        }

        public static explicit operator double(CoinAmount amount)
        {
            // Loses precision past 2^53: 9007199254740993 comes out as 9007199254740992.
            return (double)amount.value;
        }

        public static CoinAmount operator +(CoinAmount lhs, CoinAmount rhs)
        {
            return new CoinAmount(lhs.value + rhs.value);
        }

        public static CoinAmount operator -(CoinAmount lhs, CoinAmount rhs)
        {
            return new CoinAmount(lhs.value - rhs.value);
        }

        public static CoinAmount operator -(CoinAmount amount)
        {
            return new CoinAmount(-amount.value);
        }

        public static CoinAmount operator *(CoinAmount lhs, CoinAmount rhs)
        {
            return new CoinAmount(lhs.value * rhs.value);
        }

        /// <summary>
        /// Whole coins only: the fraction is dropped.
        /// </summary>
        public static CoinAmount operator /(CoinAmount lhs, CoinAmount rhs)
        {
            // BigInteger division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. A zero
            // divisor throws DivideByZeroException.
            return new CoinAmount(lhs.value / rhs.value);
        }

        public static bool operator ==(CoinAmount lhs, CoinAmount rhs)
        {
            return lhs.value == rhs.value;
        }

        public static bool operator !=(CoinAmount lhs, CoinAmount rhs)
        {
            return lhs.value != rhs.value;
        }

        public static bool operator <(CoinAmount lhs, CoinAmount rhs)
        {
            return lhs.value < rhs.value;
        }

        public static bool operator >(CoinAmount lhs, CoinAmount rhs)
        {
            return lhs.value > rhs.value;
        }

        public static bool operator <=(CoinAmount lhs, CoinAmount rhs)
        {
            return lhs.value <= rhs.value;
        }

        public static bool operator >=(CoinAmount lhs, CoinAmount rhs)
        {
            return lhs.value >= rhs.value;
        }

        public int CompareTo(CoinAmount other)
        {
            return this.value.CompareTo(other.value);
        }

        public bool Equals(CoinAmount other)
        {
            return this.value == other.value;
        }

        public override bool Equals(object obj)
        {
            return obj is CoinAmount && this.Equals((CoinAmount)obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same BigInteger that Equals compares, so equal amounts hash alike as
            // dictionary keys.
            return this.value.GetHashCode();
        }

        /// <summary>
        /// The plain digits, with a leading minus for a negative amount.
        /// </summary>
        public override string ToString()
        {
            // The invariant culture keeps the text the same on every device; BinaryIO.Format is
            // the method that adds thousand separators.
            return this.value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
