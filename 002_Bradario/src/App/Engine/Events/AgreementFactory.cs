using System.Collections.Generic;
using System.IO;
using Bindings;
using Collections;
using Errors;

namespace App.Engine.Events
{
    /// <summary>
    /// The upgrade datasheet: each status level's upgrade, level by level.
    /// </summary>
    public static class AgreementFactory
    {
        private static Dictionary<int, Agreement> byId = new Dictionary<int, Agreement>();

        private static Dictionary<int, Agreement> byLevel = new Dictionary<int, Agreement>();

        private static Agreement[] defaults = new Agreement[0];

        /// <summary>
        /// Reads records such as {"id": 1, "status": "Idle", "level": 1, "price": 0, "value": 1, "name": "…"}.
        /// </summary>
        public static void Load(Stream input)
        {
            var ids = new Dictionary<int, Agreement>();
            var levels = new Dictionary<int, Agreement>();
            var firsts = new List<Agreement>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                var agreement = new Agreement(record["id"], Datasheet.Member<StatusLevel>(record["status"]), record["level"], record["price"].ToLong(), record["value"], record["name"]);
                ids.Add(agreement.Id, agreement);
                levels.Add(Key(agreement.Status, agreement.Level), agreement);
                if (agreement.Level == 1)
                {
                    firsts.Add(agreement);
                }
            }
            byId = ids;
            byLevel = levels;
            defaults = firsts.ToArray();
        }

        private static int Key(StatusLevel status, int level)
        {
            return (int)status * 1000 + level;
        }

        public static Agreement FindById(int id)
        {
            return Dictionaries.GetOrDefault(byId, id, null);
        }

        /// <summary>
        /// The level-1 upgrade of every status level: what a new game starts with.
        /// </summary>
        public static Agreement[] GetDefaults()
        {
            return defaults;
        }

        /// <summary>
        /// The upgrade of the status at the level, or null past the highest.
        /// </summary>
        public static Agreement FindByLevel(StatusLevel status, int level)
        {
            return Dictionaries.GetOrDefault(byLevel, Key(status, level), null);
        }
    }
}
