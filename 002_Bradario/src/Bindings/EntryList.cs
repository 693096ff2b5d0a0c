/*
 * Holds a city's ItemSlot entries and looks them up by template. Serialization goes through the
 * base collection. On load, EntryFactory carries the tier so that each entry is built by
 * ItemSlot's reader constructor.
 */
namespace Bindings
{
    using App.Engine.Model;
    using Errors;

    public sealed class EntryList : ModelCollection<ItemSlot>
    {
        public EntryList(CityModel city) : base(city)
        {
        }

        public EntryList(CityModel city, System.IO.BinaryReader reader, ThirdTier tier) : base(city)
        {
            this.Load(reader, tier);
        }

        /// <summary>
        /// Reading has a side effect: an unmatched template gets a new slot at stage 0 added to the
        /// list, so this never returns null. Matching is by Id only.
        /// </summary>
        public ItemSlot this[MissionTemplate template]
        {
            get
            {
                int id = template.Id;
                // Linear scan in which the first slot with a matching Id wins.
                foreach (ItemSlot slot in this)
                {
                    if (slot.GetDefinition().Id == id)
                    {
                        return slot;
                    }
                }
                ItemSlot created = new ItemSlot(template, 0);
                this.Add(created);
                return created;
            }
        }

        public override void Save(System.IO.BinaryWriter writer)
        {
            base.Save(writer);
        }

        public override void Load(System.IO.BinaryReader reader, ThirdTier tier)
        {
            // The bound Create method is handed to base.Load as the builder for each entry.
            base.Load(reader, new EntryFactory{ tier = tier }.Create);
        }

        /// <summary>
        /// Captures the tier so that Create can match a callback that takes only the reader.
        /// </summary>
        private sealed class EntryFactory
        {
            internal ThirdTier tier;

            public EntryFactory()
            {
            }

            internal ItemSlot Create(System.IO.BinaryReader reader)
            {
                return new ItemSlot(reader, this.tier);
            }
        }
    }
}
