using System.Collections.Generic;

namespace Bindings
{
    /// <summary>
    /// The contest options, built in code by DataLoader.BuildTables.
    /// </summary>
    public static class e
    {
        private static d[] options = new d[0];

        public static void A(d[] value)
        {
            options = value;
        }

        /// <summary>
        /// The options of one kind.
        /// </summary>
        public static d[] A(EventKind kind)
        {
            var found = new List<d>();
            foreach (d option in options)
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
        public static d A(int id)
        {
            foreach (d option in options)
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
