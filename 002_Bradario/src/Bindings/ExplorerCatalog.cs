using System.Collections.Generic;
using Collections;

namespace Bindings
{
    /// <summary>
    /// The clients, built in code by DataLoader.BuildTables.
    /// </summary>
    public static class ExplorerCatalog
    {
        private static MissionTemplate[] templates = new MissionTemplate[0];

        public static void SetTemplates(MissionTemplate[] value)
        {
            templates = value;
        }

        /// <summary>
        /// The client with the id, or null.
        /// </summary>
        public static MissionTemplate FindById(int id)
        {
            foreach (MissionTemplate template in templates)
            {
                if (template.Id == id)
                {
                    return template;
                }
            }
            return null;
        }

        public static MissionTemplate[] GetTemplates()
        {
            return templates;
        }
    }
}
