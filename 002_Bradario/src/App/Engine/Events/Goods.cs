using System.Collections.Generic;
using System.IO;
using Collections;
using Errors;

namespace App.Engine.Events
{
    /// <summary>
    /// The costume datasheet.
    /// </summary>
    public static class Goods
    {
        private static CostumeReward[] costumes = new CostumeReward[0];

        private static Dictionary<int, CostumeReward> byId = new Dictionary<int, CostumeReward>();

        /// <summary>
        /// Reads records such as {"id": 1, "character": 1, "name": "…", "tickets": 0, "rubies": 0,
        /// "stars": 0, "thumbnail": "…", "sortOrder": 1}.
        /// </summary>
        public static void Load(Stream input)
        {
            var all = new List<CostumeReward>();
            var ids = new Dictionary<int, CostumeReward>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                var costume = new CostumeReward(record["id"], record["character"], record["name"], record["tickets"], record["rubies"], record["stars"],
                                                record["thumbnail"], record["sortOrder"]);
                all.Add(costume);
                ids.Add(costume.Id, costume);
            }
            costumes = all.ToArray();
            byId = ids;
        }

        /// <summary>
        /// The costume with the id, or null.
        /// </summary>
        public static CostumeReward FindById(int id)
        {
            return Dictionaries.GetOrDefault(byId, id, null);
        }

        /// <summary>
        /// All costumes, in the order of the datasheet.
        /// </summary>
        public static CostumeReward[] GetCostumes()
        {
            return costumes;
        }
    }
}
