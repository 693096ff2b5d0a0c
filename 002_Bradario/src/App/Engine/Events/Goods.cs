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
        private static Dictionary<int, CostumeReward> byId = new Dictionary<int, CostumeReward>();

        /// <summary>
        /// Reads records such as {"id": 1, "character": 1, "name": "…", "tickets": 0, "rubies": 0,
        /// "stars": 0}.
        /// </summary>
        public static void A(Stream input)
        {
            var ids = new Dictionary<int, CostumeReward>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                var costume = new CostumeReward(record["id"], record["character"], record["name"], record["tickets"], record["rubies"], record["stars"]);
                ids.Add(costume.buq, costume);
            }
            byId = ids;
        }

        /// <summary>
        /// The costume with the id, or null.
        /// </summary>
        public static CostumeReward A(int id)
        {
            return Dictionaries.A(byId, id, null);
        }
    }
}
