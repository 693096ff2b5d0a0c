using System.Collections.Generic;
using System.IO;
using Collections;
using Model;

namespace App.Engine.Events
{
    /// <summary>
    /// The potion datasheet: each potion with its levels, found by key.
    /// </summary>
    public static class IdConverter
    {
        private static Dictionary<int, Equipment> byKey = new Dictionary<int, Equipment>();

        private static Equipment[] potions = new Equipment[0];

        /// <summary>
        /// Reads records such as {"id": 1, "name": "…", "key": "…", "description": "…", "tier":
        /// "Unset", "levels": [{"chance": 1, "amount": 10, "carry": 1}, …]}; the first level is
        /// level 1, and key names the icon.
        /// </summary>
        public static void Load(Stream input)
        {
            var keys = new Dictionary<int, Equipment>();
            var firsts = new List<Equipment>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                List<JsonValue> levels = record["levels"].ToList();
                for (int level = 1; level <= levels.Count; level++)
                {
                    JsonValue data = levels[level - 1];
                    var equipment = new Equipment(record["id"], level, levels.Count, Datasheet.Member<Tier>(record["tier"]),
                                                  new ChanceValue(data["chance"].ToDouble()), data["amount"].ToLong(), data["carry"], record["name"],
                                                  record["key"], record["description"]);
                    keys.Add(equipment.PotionKey, equipment);
                    if (level == 1)
                    {
                        firsts.Add(equipment);
                    }
                }
            }
            byKey = keys;
            potions = firsts.ToArray();
        }

        /// <summary>
        /// The potion level with the key, or null.
        /// </summary>
        public static Equipment FindByKey(int key)
        {
            return Dictionaries.GetOrDefault(byKey, key, null);
        }

        /// <summary>
        /// Every potion, at level 1.
        /// </summary>
        public static Equipment[] GetPotions()
        {
            return potions;
        }
    }
}
