using System.IO;
using Bindings;
using Collections;

namespace App.Engine.Model
{
    /// <summary>
    /// What happened to one potion: Made jobs made, HighestLevel the highest level reached,
    /// Crafted jobs begun at level 1, Maxed jobs that reached the highest level, EnhanceSuccesses
    /// enhancements that worked, EnhanceFailures that failed, Sold potions sold and SoldAtLevelOne
    /// sold at level 1.
    /// </summary>
    public sealed class EquipmentStats : IBinaryWritable
    {
        public int Made;

        public int Sold;

        public int EnhanceSuccesses;

        public int HighestLevel;

        public int Crafted;

        public int EnhanceFailures;

        public int Maxed;

        public int SoldAtLevelOne;

        public EquipmentStats()
        {
        }

        public EquipmentStats(BinaryReader reader, RootTier tier)
        {
            this.Made = reader.ReadInt32();
            this.Sold = reader.ReadInt32();
            this.EnhanceSuccesses = reader.ReadInt32();
            this.HighestLevel = reader.ReadInt32();
            this.Crafted = reader.ReadInt32();
            this.EnhanceFailures = reader.ReadInt32();
            this.Maxed = reader.ReadInt32();
            this.SoldAtLevelOne = reader.ReadInt32();
        }

        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(this.Made);
            writer.Write(this.Sold);
            writer.Write(this.EnhanceSuccesses);
            writer.Write(this.HighestLevel);
            writer.Write(this.Crafted);
            writer.Write(this.EnhanceFailures);
            writer.Write(this.Maxed);
            writer.Write(this.SoldAtLevelOne);
        }
    }
}
