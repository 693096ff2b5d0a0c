using System.Collections.Generic;
using System.IO;
using App.Engine.Model;
using Collections;
using Errors;

namespace App.Engine.Events
{
    /// <summary>
    /// The zone datasheet.
    /// </summary>
    public static class ZoneCatalog
    {
        private static Dictionary<int, ExplorationZone> byId = new Dictionary<int, ExplorationZone>();

        /// <summary>
        /// Reads records such as {"id": 1, "name": "…", "level": 1, "seconds": 600, "price": 100,
        /// "pricePerLevel": 50, "priceCap": 1000, "requires": 0, "rewards": [{"chance": 0.5,
        /// "flag": 0, "streak": 0, "reward": {"coins": 100}}]}; requires is the id of the zone to
        /// explore first, 0 for none.
        /// </summary>
        public static void Load(Stream input)
        {
            var ids = new Dictionary<int, ExplorationZone>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                var rewards = new List<RewardEntry>();
                foreach (JsonValue reward in record["rewards"].Elements())
                {
                    rewards.Add(new RewardEntry(new ChanceValue(reward["chance"].ToDouble()), reward["flag"], reward["streak"], reward["reward"]));
                }
                var zone = new ExplorationZone(record["id"], record["name"], record["level"], record["seconds"], record["price"].ToLong(),
                                 record["pricePerLevel"].ToLong(), record["priceCap"].ToLong(), record["requires"], rewards.ToArray());
                ids.Add(zone.Id, zone);
            }
            byId = ids;
        }

        /// <summary>
        /// The zone with the id, or null.
        /// </summary>
        public static ExplorationZone FindById(int id)
        {
            return Dictionaries.GetOrDefault(byId, id, null);
        }

        /// <summary>
        /// All zones, in the order of the datasheet (the dictionary is only ever added to).
        /// </summary>
        public static ExplorationZone[] GetZones()
        {
            return new List<ExplorationZone>(byId.Values).ToArray();
        }
    }
}
