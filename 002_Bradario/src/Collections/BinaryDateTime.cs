/*
 * Wraps a raw long date value so it cannot be mixed with plain longs by accident. The two explicit
 * casts are the only way in and out, and equality, hashing and XOR all work on that one long.
 */
namespace Collections
{
    /// <summary>
    /// A date held as its DateTime.ToBinary value. Converts to and from long only by an explicit
    /// cast.
    /// </summary>
    public struct BinaryDateTime : System.IEquatable<BinaryDateTime>
    {
        private readonly long value;

        private BinaryDateTime(long value)
        {
            this.value = value;
        }

        public static explicit operator BinaryDateTime(long value)
        {
            return new BinaryDateTime(value);
        }

        public static explicit operator long(BinaryDateTime date)
        {
            return date.value;
        }

        /// <summary>
        /// XORs the raw bits, so the result need not be a valid date. Applying the same right
        /// operand twice gives the left one back: (a ^ b) ^ b == a.
        /// </summary>
        public static BinaryDateTime operator ^(BinaryDateTime lhs, BinaryDateTime rhs)
        {
            return new BinaryDateTime(lhs.value ^ rhs.value);
        }

        public static bool operator ==(BinaryDateTime lhs, BinaryDateTime rhs)
        {
            return lhs.value == rhs.value;
        }

        public static bool operator !=(BinaryDateTime lhs, BinaryDateTime rhs)
        {
            return lhs.value != rhs.value;
        }

        public bool Equals(BinaryDateTime other)
        {
            return this.value == other.value;
        }

        public override bool Equals(object obj)
        {
            return obj is BinaryDateTime && this.Equals((BinaryDateTime)obj);
        }

        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }
    }
}
