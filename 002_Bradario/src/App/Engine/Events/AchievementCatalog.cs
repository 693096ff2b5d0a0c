using System.Collections.Generic;
using System.IO;
using App.Engine.Model;
using Collections;

namespace App.Engine.Events
{
    /// <summary>
    /// The achievement datasheet.
    /// </summary>
    public static class AchievementCatalog
    {
        private static AchievementDefinition[] definitions = new AchievementDefinition[0];

        /// <summary>
        /// Reads records such as {"id": 1, "name": "…", "platformId": "…", "type": "PotionsSold",
        /// "target": 10, "coins": 0, "rubies": 5, "tickets": 1, "requires": 0}; requires is the id
        /// of the achievement that must come first, 0 for none.
        /// </summary>
        public static void Load(Stream input)
        {
            var all = new List<AchievementDefinition>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                all.Add(new AchievementDefinition(record["id"], record["name"], record["platformId"], Datasheet.Member<AchievementType>(record["type"]),
                                                  record["target"], record["coins"].ToLong(), record["rubies"], record["tickets"], record["requires"]));
            }
            definitions = all.ToArray();
        }

        public static AchievementDefinition[] GetDefinitions()
        {
            return definitions;
        }
    }
}
