using System;
using System.Collections.Generic;

namespace Collections
{
    public static class Dictionaries
    {
        /// <summary>
        /// The value under the key, or the fallback when the key is missing.
        /// </summary>
        public static TValue GetOrDefault<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, TValue fallback)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : fallback;
        }

        /// <summary>
        /// Picks one item with a chance in proportion to its weight; items of weight 0 or less are
        /// never picked. Nothing to pick gives the default.
        /// </summary>
        public static T PickWeighted<T>(IEnumerable<T> items, Random random, Func<T, int> weight)
        {
            var candidates = new List<T>(items);
            long total = 0;
            foreach (T item in candidates)
            {
                total += Math.Max(weight(item), 0);
            }
            if (total <= 0)
            {
                return default(T);
            }
            long roll = (long)(random.NextDouble() * total);
            foreach (T item in candidates)
            {
                roll -= Math.Max(weight(item), 0);
                if (roll < 0)
                {
                    return item;
                }
            }
            return candidates[candidates.Count - 1];
        }
    }
}
