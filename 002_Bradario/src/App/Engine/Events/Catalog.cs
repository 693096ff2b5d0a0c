using System.Collections.Generic;
using System.IO;
using Collections;
using Model;

namespace App.Engine.Events
{
    /// <summary>
    /// The companion datasheet: the ingredient cards orders are drawn from.
    /// </summary>
    public static class Catalog
    {
        private static Companion[] companions = new Companion[0];

        private static Dictionary<int, Companion> byId = new Dictionary<int, Companion>();

        /// <summary>
        /// Reads records such as {"id": 1, "name": "…", "tier": "Unset", "level": 1, "amount": 5,
        /// "potion": 1}, where potion is the id of the potion it starts.
        /// </summary>
        public static void Load(Stream input)
        {
            var all = new List<Companion>();
            var ids = new Dictionary<int, Companion>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                var companion = new Companion(record["id"], record["name"], Datasheet.Member<Tier>(record["tier"]),
                                              record["level"], record["amount"], Equipment.ToPotionKey(record["potion"], 1));
                all.Add(companion);
                ids.Add(companion.Id, companion);
            }
            companions = all.ToArray();
            byId = ids;
        }

        public static Companion[] GetCompanions()
        {
            return companions;
        }

        /// <summary>
        /// The companion with the id, or null.
        /// </summary>
        public static Companion FindById(int id)
        {
            return Dictionaries.GetOrDefault(byId, id, null);
        }
    }
}
