/*
 * Pairs a MissionTemplate with a current stage and derives progress figures from the template's
 * level band that holds that stage. The band is looked up lazily and cached in stageInfo. SetStage
 * and Advance clear the cache, so the next read fetches the band for the new stage. WriteTo and
 * the reader constructor round-trip the template Id and the stage, and the Id is resolved through
 * ExplorerCatalog.
 */
namespace App.Engine.Model
{
    using Collections;
    using Bindings;
    using Errors;
    using System.Runtime.CompilerServices;

    public sealed class ItemSlot : IBinaryWritable
    {
        private readonly MissionTemplate definition;
        private Quantity stage;
        /// <summary>
        /// Cached band for the current stage. It is null until first looked up and is reset
        /// whenever the stage changes.
        /// </summary>
        private Errors.LevelBand stageInfo;

        public ItemSlot(MissionTemplate definition, int stage)
        {
            this.definition = definition;
            this.stage = (Quantity) stage;
        }

        /// <summary>
        /// Copies only the definition and the stage. The band cache starts empty and is filled on
        /// first use.
        /// </summary>
        public ItemSlot(ItemSlot other)
        {
            this.definition = other.definition;
            this.stage = other.stage;
        }

        /// <summary>
        /// Reads the two Int32 values in the order WriteTo writes them: definition Id, then stage.
        /// </summary>
        public ItemSlot(System.IO.BinaryReader reader, ThirdTier tier)
        {
            this.definition = ExplorerCatalog.FindById(reader.ReadInt32());
            this.stage = (Quantity) reader.ReadInt32();
        }

        public MissionTemplate GetDefinition()
        {
            return this.definition;
        }

        /// <summary>
        /// False when the template has no bands or no band was found. The band getters below
        /// dereference the band, so ToString checks this first.
        /// </summary>
        public bool HasRecord()
        {
            return !(this.GetStageInfo() == null);
        }

        public int GetMaxValue()
        {
            return this.GetStageInfo().Level;
        }

        /// <summary>
        /// Stage measured from the start of its band, e.g. stage 12 with Lower = 10 gives 2.
        /// </summary>
        public int GetRelativeStage()
        {
            return (int) (this.stage - (Quantity) this.GetStageInfo().Lower);
        }

        public int GetRange()
        {
            // Width of the band, e.g. Lower 10 and Upper 20 gives 10.
            return (this.GetStageInfo().Upper - this.GetStageInfo().Lower);
        }

        public float GetFillRatio()
        {
            return this.GetStageInfo().Ratio(this.GetRelativeStage());
        }

        public int GetStage()
        {
            return (int) this.stage;
        }

        public void SetStage(int value)
        {
            this.stage = (Quantity) value;
            this.stageInfo = null;
        }

        private Errors.LevelBand GetStageInfo()
        {
            // Stays null when the definition has no LevelBands entries, and is retried on every call in
            // that case.
            if ((this.stageInfo == null) && (this.definition.LevelBands.Length > 0))
            {
                this.stageInfo = this.definition.GetBand((int) this.stage);
            }
            return this.stageInfo;
        }

        public void WriteTo(System.IO.BinaryWriter writer)
        {
            writer.Write(this.definition.Id);
            writer.Write((int) this.stage);
        }

        public void Advance(int amount)
        {
            // Goes through SetStage so the cached band is cleared, e.g. stage 12 advanced by 3
            // becomes 15 and the band is looked up again.
            this.SetStage(this.GetStage() + amount);
        }

        public override string ToString()
        {
            if (this.HasRecord())
            {
                return string.Format(StringTables.StringTable.StringAt1025(), new object[] { this.definition.GetName(), this.GetMaxValue(), this.GetRelativeStage(), this.GetRange() });
            }
            return this.definition.GetName();
        }
    }
}
