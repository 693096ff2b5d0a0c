using System.IO;
using Bindings;
using Collections;

namespace App.Engine.Model
{
    /// <summary>
    /// What happened to one potion: cap jobs made, B the highest level reached, c jobs begun at
    /// level 1, d jobs that reached the highest level, b enhancements that worked, C that failed,
    /// a potions sold and D sold at level 1.
    /// </summary>
    public sealed class EquipmentStats : IBinaryWritable
    {
        public int cap;

        public int a;

        public int b;

        public int B;

        public int c;

        public int C;

        public int d;

        public int D;

        public EquipmentStats()
        {
        }

        public EquipmentStats(BinaryReader reader, RootTier tier)
        {
            this.cap = reader.ReadInt32();
            this.a = reader.ReadInt32();
            this.b = reader.ReadInt32();
            this.B = reader.ReadInt32();
            this.c = reader.ReadInt32();
            this.C = reader.ReadInt32();
            this.d = reader.ReadInt32();
            this.D = reader.ReadInt32();
        }

        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(this.cap);
            writer.Write(this.a);
            writer.Write(this.b);
            writer.Write(this.B);
            writer.Write(this.c);
            writer.Write(this.C);
            writer.Write(this.d);
            writer.Write(this.D);
        }
    }
}
