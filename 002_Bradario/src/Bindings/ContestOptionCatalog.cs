using System.Collections.Generic;

namespace Bindings
{
    /// <summary>
    /// The contest options, built in code by DataLoader.BuildTables.
    /// </summary>
    public static class ContestOptionCatalog
    {
        private static ContestOption[] options = new ContestOption[0];

        public static void SetOptions(ContestOption[] value)
        {
            options = value;
        }

        /// <summary>
        /// The options of one kind.
        /// </summary>
        public static ContestOption[] FindByKind(EventKind kind)
        {
            var found = new List<ContestOption>();
            foreach (ContestOption option in options)
            {
                if (option.Type == kind)
                {
                    found.Add(option);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// The option with the id, or null.
        /// </summary>
        public static ContestOption FindById(int id)
        {
            foreach (ContestOption option in options)
            {
                if (option.Id == id)
                {
                    return option;
                }
            }
            return null;
        }
    }
}
