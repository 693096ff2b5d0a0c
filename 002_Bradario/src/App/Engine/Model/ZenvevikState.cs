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
        public readonly PushcatKind Stage;

        public readonly long LeavesAt;

        public ZenvevikState(PushcatKind stage, long leavesAt)
        {
            this.Stage = stage;
            this.LeavesAt = leavesAt;
        }

        public ZenvevikState(CityModel city, BinaryReader reader, SecondTier tier)
        {
            int id = reader.ReadInt32();
            foreach (PushcatKind stage in PushcatCatalog.GetStages())
            {
                if (stage.Id == id)
                {
                    this.Stage = stage;
                }
            }
            this.LeavesAt = reader.ReadInt64();
        }

        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(this.Stage.Id);
            writer.Write(this.LeavesAt);
        }
    }
}
