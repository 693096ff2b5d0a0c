using System.Collections.Generic;
using System.IO;
using App.Engine.Model;
using Collections;
using Errors;

namespace App.Engine.Events
{
    /// <summary>
    /// The fairy datasheet.
    /// </summary>
    public static class FairyCatalog
    {
        private static FairyData[] fairies = new FairyData[0];

        private static Dictionary<int, FairyData> byId = new Dictionary<int, FairyData>();

        /// <summary>
        /// Reads records such as {"id": 1, "name": "…", "rarity": 1, "hidden": false, "asset": "…",
        /// "levels": [{"upper": 100, "traits": [{"slot": "Alias3", "tier": "Extended", "level": 0,
        /// "amount": 0.05, "text": "…"}]}, …]}: each level runs from the previous level's upper
        /// count to its own; a trait's text is the language key that describes it.
        /// </summary>
        public static void Load(Stream input)
        {
            var all = new List<FairyData>();
            var ids = new Dictionary<int, FairyData>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                var levels = new List<StockLevel>();
                int lower = 0;
                foreach (JsonValue level in record["levels"].Elements())
                {
                    var traits = new List<Modifier>();
                    foreach (JsonValue trait in level["traits"].Elements())
                    {
                        traits.Add(new Modifier(Datasheet.Member<SlotIndex>(trait["slot"]), Datasheet.Member<Tier>(trait["tier"]),
                                                trait["level"], new ChanceValue(trait["amount"].ToDouble()), trait["text"]));
                    }
                    levels.Add(new StockLevel(levels.Count + 1, lower, level["upper"], traits.ToArray()));
                    lower = level["upper"];
                }
                var fairy = new FairyData(record["id"], record["name"], record["rarity"], record["hidden"], record["asset"], levels.ToArray());
                all.Add(fairy);
                ids.Add(fairy.Id, fairy);
            }
            fairies = all.ToArray();
            byId = ids;
        }

        public static FairyData FindById(int id)
        {
            return Dictionaries.GetOrDefault(byId, id, null);
        }

        public static FairyData[] GetFairies()
        {
            return fairies;
        }
    }
}
