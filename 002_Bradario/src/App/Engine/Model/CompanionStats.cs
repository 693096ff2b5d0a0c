/*
 * Keeps one companion's order tallies, and saves and loads them as two 32-bit integers followed by
 * an amount, in a fixed order.
 */
using System.IO;
using Bindings;
using Collections;

namespace App.Engine.Model
{
    /// <summary>
    /// What happened to one companion's orders: Accepted, Rejected, and AmountAdded, the amount they added.
    /// </summary>
    public sealed class CompanionStats : IBinaryWritable
    {
        public int Accepted;

        public int Rejected;

        public CoinAmount AmountAdded;

        public CompanionStats()
        {
        }

        public CompanionStats(BinaryReader reader, RootTier tier)
        {
            this.Accepted = reader.ReadInt32();
            this.Rejected = reader.ReadInt32();
            this.AmountAdded = BinaryIO.ReadAmount(reader);
        }

        /// <summary>
        /// Writes in the same order that the reading constructor reads. Changing one order without
        /// the other makes every saved record load wrongly.
        /// </summary>
        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(this.Accepted);
            writer.Write(this.Rejected);
            BinaryIO.WriteAmount(writer, this.AmountAdded);
        }
    }
}
