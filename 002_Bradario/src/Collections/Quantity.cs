/*
 * Wraps an int count so it cannot be mixed with plain ints. The casts are the only way in and out.
 * Every operator, including increment, decrement and the bitwise pair, works on the wrapped int
 * and returns a new value.
 */
namespace Collections
{
    /// <summary>
    /// A whole-number count kept in the model. Converts to and from int only by an explicit cast.
    /// </summary>
    public struct Quantity : System.IEquatable<Quantity>
    {
        /// <summary>
        /// default(Quantity) holds 0.
        /// </summary>
        private readonly int value;

        private Quantity(int value)
        {
            this.value = value;
        }

        public static explicit operator Quantity(int value)
        {
            return new Quantity(value);
        }

        public static explicit operator int(Quantity quantity)
        {
            return quantity.value;
        }

        public static Quantity operator +(Quantity lhs, Quantity rhs)
        {
            return new Quantity(lhs.value + rhs.value);
        }

        public static Quantity operator -(Quantity lhs, Quantity rhs)
        {
            // Nothing keeps the result at or above zero: 2 - 5 gives -3.
            return new Quantity(lhs.value - rhs.value);
        }

        public static Quantity operator *(Quantity lhs, Quantity rhs)
        {
            return new Quantity(lhs.value * rhs.value);
        }

        public static Quantity operator /(Quantity lhs, Quantity rhs)
        {
            // Integer division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. A zero
            // divisor throws DivideByZeroException.
            return new Quantity(lhs.value / rhs.value);
        }

        public static Quantity operator ++(Quantity quantity)
        {
            // Returns a new value. Used as q++, the language stores it back into q, so both the
            // prefix and postfix forms work.
            return new Quantity(quantity.value + 1);
        }

        public static Quantity operator --(Quantity quantity)
        {
            return new Quantity(quantity.value - 1);
        }

        public static Quantity operator |(Quantity lhs, Quantity rhs)
        {
            // Combines the bits: 5 | 3 gives 7, and 5 & 3 gives 1.
            return new Quantity(lhs.value | rhs.value);
        }

        public static Quantity operator &(Quantity lhs, Quantity rhs)
        {
            return new Quantity(lhs.value & rhs.value);
        }

        public static bool operator ==(Quantity lhs, Quantity rhs)
        {
            return lhs.value == rhs.value;
        }

        public static bool operator !=(Quantity lhs, Quantity rhs)
        {
            return lhs.value != rhs.value;
        }

        public static bool operator <(Quantity lhs, Quantity rhs)
        {
            return lhs.value < rhs.value;
        }

        public static bool operator >(Quantity lhs, Quantity rhs)
        {
            return lhs.value > rhs.value;
        }

        public static bool operator <=(Quantity lhs, Quantity rhs)
        {
            return lhs.value <= rhs.value;
        }

        public static bool operator >=(Quantity lhs, Quantity rhs)
        {
            return lhs.value >= rhs.value;
        }

        public bool Equals(Quantity other)
        {
            return this.value == other.value;
        }

        public override bool Equals(object obj)
        {
            return obj is Quantity && this.Equals((Quantity)obj);
        }

        public override int GetHashCode()
        {
            // The int serves as its own hash, so equal quantities always hash alike.
            return this.value;
        }

        public override string ToString()
        {
            // Uses the current culture, unlike CoinAmount.ToString, which fixes the invariant one.
            return this.value.ToString();
        }
    }
}
