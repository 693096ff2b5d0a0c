using System.IO;
using System.Numerics;

namespace Collections
{
    /// <summary>
    /// Reads, writes, scales and formats coin amounts.
    /// </summary>
    public static class BinaryIO
    {
        /// <summary>
        /// Reads what WriteAmount(writer, amount) writes: a 7-bit encoded length, then the amount's bytes.
        /// </summary>
        public static CoinAmount ReadAmount(BinaryReader reader)
        {
            int length = reader.Read7BitEncodedInt();
            return CoinAmount.From(new BigInteger(reader.ReadBytes(length)));
        }

        public static void WriteAmount(BinaryWriter writer, CoinAmount amount)
        {
            byte[] bytes = amount.Value.ToByteArray();
            writer.Write7BitEncodedInt(bytes.Length);
            writer.Write(bytes);
        }

        /// <summary>
        /// The amount times a factor, rounded down to whole coins: 1000 by 0.25 gives 250.
        /// </summary>
        public static CoinAmount Multiply(CoinAmount amount, double factor)
        {
            const long Scale = 1000000000L;
            return CoinAmount.From(amount.Value * new BigInteger(System.Math.Round(factor * Scale)) / Scale);
        }

        /// <summary>
        /// The amount with its digits grouped by thousands: 1234567 gives "1,234,567".
        /// </summary>
        public static string Format(CoinAmount amount)
        {
            return amount.Value.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
