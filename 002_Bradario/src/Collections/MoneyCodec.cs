using System.IO;

namespace Collections
{
    /// <summary>
    /// Rolls and stores chances.
    /// </summary>
    public static class MoneyCodec
    {
        /// <summary>
        /// True with the given chance: one draw from the random source over the full range.
        /// </summary>
        public static bool Roll(System.Random random, ChanceValue chance)
        {
            return random.Next(ChanceValue.Full.Raw) < chance.Raw;
        }

        public static ChanceValue ReadChance(BinaryReader reader)
        {
            return new ChanceValue(reader.ReadInt32());
        }

        public static void WriteChance(BinaryWriter writer, ChanceValue chance)
        {
            writer.Write(chance.Raw);
        }
    }
}
