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
        private static Dictionary<int, u> byId = new Dictionary<int, u>();

        private static Dictionary<int, u> byLevel = new Dictionary<int, u>();

        private static u[] defaults = new u[0];

        /// <summary>
        /// Reads records such as {"id": 1, "status": "Idle", "level": 1, "price": 0, "value": 1, "name": "…"}.
        /// </summary>
        public static void A(Stream input)
        {
            var ids = new Dictionary<int, u>();
            var levels = new Dictionary<int, u>();
            var firsts = new List<u>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                var agreement = new u(record["id"], Datasheet.Member<StatusLevel>(record["status"]), record["level"], record["price"].ToLong(), record["value"], record["name"]);
                ids.Add(agreement.buq, agreement);
                levels.Add(Key(agreement.buu, agreement.buv), agreement);
                if (agreement.buv == 1)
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

        public static u A(int id)
        {
            return Dictionaries.GetOrDefault(byId, id, null);
        }

        /// <summary>
        /// The level-1 upgrade of every status level: what a new game starts with.
        /// </summary>
        public static u[] A()
        {
            return defaults;
        }

        /// <summary>
        /// The upgrade of the status at the level, or null past the highest.
        /// </summary>
        public static u A(StatusLevel status, int level)
        {
            return Dictionaries.GetOrDefault(byLevel, Key(status, level), null);
        }
    }
}
