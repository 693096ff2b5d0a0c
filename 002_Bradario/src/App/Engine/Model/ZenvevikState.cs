/*
 * Stores a summoned pushcat and writes it as the kind's Id then the leave time; the reading
 * constructor must read the same two fields in that order.
 */
using System.IO;
using Bindings;
using Collections;

namespace App.Engine.Model
{
    /// <summary>
    /// A summoned pushcat: its kind and the game time, in milliseconds, it leaves at.
    /// </summary>
    public sealed class ZenvevikState : IBinaryWritable
    {
        public readonly PushcatKind Kind;

        public readonly long LeavesAt;

        public ZenvevikState(PushcatKind kind, long leavesAt)
        {
            this.Kind = kind;
            this.LeavesAt = leavesAt;
        }

        public ZenvevikState(CityModel city, BinaryReader reader, SecondTier tier)
        {
            // Only the id is saved, so the kind is looked up in PushcatCatalog. If no stage has
            // that id, Kind stays null; if several do, the last one wins.
            int id = reader.ReadInt32();
            foreach (PushcatKind kind in PushcatCatalog.GetStages())
            {
                if (kind.Id == id)
                {
                    this.Kind = kind;
                }
            }
            this.LeavesAt = reader.ReadInt64();
        }

        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(this.Kind.Id);
            writer.Write(this.LeavesAt);
        }
    }
}
