/*
 * Builds an immutable map by copying another dictionary's pairs into two parallel arrays sorted
 * together by key. Each lookup is a binary search over the key array, costing O(log n). values[i]
 * belongs to keys[i] from the constructor's paired sort onward. Every mutator throws
 * NotSupportedException, and enumeration yields pairs in ascending key order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StringTables;

namespace Collections
{
    public sealed class SortedReadOnlyDictionary<TKey, TValue> : IDictionary<TKey, TValue>, ICollection<KeyValuePair<TKey, TValue>>, IEnumerable<KeyValuePair<TKey, TValue>>, IEnumerable
    {
        /// <summary>
        /// Sorted ascending by Comparer&lt;TKey&gt;.Default; BinarySearch in ContainsKey and
        /// TryGetValue gives correct answers only while this order holds.
        /// </summary>
        private readonly TKey[] keys;

        private readonly TValue[] values;

        /// <summary>
        /// Example: {"b":2, "a":1, "c":3}, in any enumeration order, yields keys [a, b, c] and
        /// values [1, 2, 3]. An empty source gives zero-length arrays, so every lookup misses.
        /// </summary>
        public SortedReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
        {
            keys = new TKey[dictionary.Count];
            values = new TValue[dictionary.Count];

            int index = 0;

            foreach (KeyValuePair<TKey, TValue> pair in dictionary)
            {
                keys[index] = pair.Key;
                values[index] = pair.Value;
                index++;
            }

            // Sorts the keys and reorders the values in step. If TKey has no default comparer,
            // this throws InvalidOperationException once two or more keys must be compared.
            Array.Sort<TKey, TValue>(keys, values);
        }

        ICollection<TKey> IDictionary<TKey, TValue>.Keys => keys;

        ICollection<TValue> IDictionary<TKey, TValue>.Values => values;

        void IDictionary<TKey, TValue>.Add(TKey key, TValue value)
        {
            throw new NotSupportedException();
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException();
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Clear()
        {
            throw new NotSupportedException();
        }

        bool IDictionary<TKey, TValue>.Remove(TKey key)
        {
            throw new NotSupportedException();
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// True only if the key is present and its stored value equals item.Value under
        /// EqualityComparer&lt;TValue&gt;.Default.
        /// </summary>
        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            return TryGetValue(item.Key, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
        }

        bool IDictionary<TKey, TValue>.TryGetValue(TKey key, out TValue value)
        {
            return TryGetValue(key, out value);
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public int Count => keys.Length;

        public bool IsReadOnly => true;

        /// <summary>
        /// Returns the internal array itself in ascending key order, not a copy; lookups depend on
        /// that order staying as it is.
        /// </summary>
        public TKey[] GetKeyArray()
        {
            return keys;
        }

        public TValue[] GetValueArray()
        {
            return values;
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                if (this.TryGetValue(key, out value))
                {
                    return value;
                }

                throw new KeyNotFoundException();
            }
            set => throw new NotSupportedException();
        }

        public bool ContainsKey(TKey key)
        {
            return Array.BinarySearch<TKey>(keys, key) >= 0;
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException(StringTable.GetString155());
            }

            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Rejects a target without room for all Count pairs: Count 3, length 4 and arrayIndex
            // 2 give 5 > 4 and throw ArgumentException.
            if (arrayIndex + this.Count > array.Length)
            {
                throw new ArgumentException();
            }

            for (int index = 0; index < keys.Length; index++)
            {
                array[arrayIndex] = new KeyValuePair<TKey, TValue>(keys[index], values[index]);
                arrayIndex++;
            }
        }

        /// <summary>
        /// With keys [a, b, c], searching c gives index 2, so value is values[2]. Searching d gives
        /// a negative index (the complement of insertion point 3), so value is default(TValue) and
        /// the result is false.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            int index = Array.BinarySearch<TKey>(keys, key);

            if (index >= 0)
            {
                value = values[index];
                return true;
            }

            value = default(TValue);
            return false;
        }

        public System.Collections.Generic.IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            for (int index = 0; index < keys.Length; index++)
            {
                yield return new KeyValuePair<TKey, TValue>(keys[index], values[index]);
            }
        }
    }
}
