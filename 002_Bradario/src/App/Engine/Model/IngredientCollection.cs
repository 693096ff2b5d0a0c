using System.Collections.Generic;
using System.IO;
using App.Engine.Events;
using Collections;
using Model;

namespace App.Engine.Model
{
    /// <summary>
    /// A city's achievements: one entry for each it has started on.
    /// </summary>
    public sealed class IngredientCollection : IBinaryWritable
    {
        private readonly CityModel city;

        private readonly List<IngredientEntry> entries = new List<IngredientEntry>();

        public IngredientCollection(CityModel city)
        {
            this.city = city;
        }

        /// <summary>
        /// Each entry as an id and whether it was received. Entries of unknown ids are dropped.
        /// </summary>
        public IngredientCollection(CityModel city, BinaryReader reader, SixthTier tier)
            : this(city)
        {
            int count = CollectionIO.ReadCount(reader);
            for (int index = 0; index < count; index++)
            {
                this.Add(reader.ReadInt32(), reader.ReadBoolean());
            }
        }

        /// <summary>
        /// The oldest layout holds only the ids of the received entries.
        /// </summary>
        public IngredientCollection(CityModel city, BinaryReader reader, SecondTier tier)
            : this(city)
        {
            foreach (int id in CollectionIO.ReadList(reader, r => r.ReadInt32()))
            {
                this.Add(id, true);
            }
        }

        private void Add(int id, bool received)
        {
            foreach (AchievementDefinition definition in AchievementCatalog.GetDefinitions())
            {
                if (definition.Id == id)
                {
                    this.entries.Add(new IngredientEntry(this.city, definition, received));
                }
            }
        }

        /// <summary>
        /// The definitions of the entries that are reached: achieved or received.
        /// </summary>
        public AchievementDefinition[] GetDefinitions()
        {
            return this.entries.FindAll(entry => entry.GetState() == AchievementStatus.Achieved || entry.GetState() == AchievementStatus.Received)
                .ConvertAll(entry => entry.GetIngredient()).ToArray();
        }

        public bool ContainsIndex(int id)
        {
            return this.Find(id) != null;
        }

        public IngredientEntry GetOrCreateEntry(AchievementDefinition definition)
        {
            IngredientEntry entry = this.Find(definition.Id);
            if (entry == null)
            {
                entry = new IngredientEntry(this.city, definition, false);
                this.entries.Add(entry);
            }
            return entry;
        }

        private IngredientEntry Find(int id)
        {
            return this.entries.Find(entry => entry.GetIngredient().Id == id);
        }

        public void WriteTo(BinaryWriter writer)
        {
            CollectionIO.WriteList(writer, this.entries, (w, entry) => entry.WriteTo(w));
        }
    }
}
