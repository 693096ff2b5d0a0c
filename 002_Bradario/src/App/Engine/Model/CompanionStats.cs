using System.IO;
using Bindings;
using Collections;

namespace App.Engine.Model
{
    /// <summary>
    /// What happened to one companion's orders: a accepted, B rejected, and the amount they added.
    /// </summary>
    public sealed class CompanionStats : IBinaryWritable
    {
        public int a;

        public int B;

        public CoinAmount bsm;

        public CompanionStats()
        {
        }

        public CompanionStats(BinaryReader reader, RootTier tier)
        {
            this.a = reader.ReadInt32();
            this.B = reader.ReadInt32();
            this.bsm = BinaryIO.ReadAmount(reader);
        }

        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(this.a);
            writer.Write(this.B);
            BinaryIO.WriteAmount(writer, this.bsm);
        }
    }
}
