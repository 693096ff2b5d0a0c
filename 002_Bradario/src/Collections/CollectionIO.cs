using System;
using System.Collections.Generic;
using System.IO;

namespace Collections
{
    /// <summary>
    /// Writes counts, dictionaries, lists and optional objects, and reads them back. A count is
    /// one Int32; an optional object is a flag, then its body when the flag is set.
    /// </summary>
    public static class CollectionIO
    {
        public static int ReadCount(BinaryReader reader)
        {
            return reader.ReadInt32();
        }

        public static void WriteCount(BinaryWriter writer, int count)
        {
            writer.Write(count);
        }

        /// <summary>
        /// The count, then each key followed by its value.
        /// </summary>
        public static Dictionary<TKey, TValue> ReadDictionary<TKey, TValue>(BinaryReader reader, Func<BinaryReader, TKey> readKey, Func<BinaryReader, TValue> readValue)
        {
            int count = ReadCount(reader);
            var dictionary = new Dictionary<TKey, TValue>(count);
            for (int index = 0; index < count; index++)
            {
                TKey key = readKey(reader);
                dictionary.Add(key, readValue(reader));
            }
            return dictionary;
        }

        public static void WriteDictionary<TKey, TValue>(BinaryWriter writer, IDictionary<TKey, TValue> dictionary, Action<BinaryWriter, TKey> writeKey, Action<BinaryWriter, TValue> writeValue)
        {
            WriteCount(writer, dictionary.Count);
            foreach (KeyValuePair<TKey, TValue> pair in dictionary)
            {
                writeKey(writer, pair.Key);
                writeValue(writer, pair.Value);
            }
        }

        /// <summary>
        /// The count, then each item.
        /// </summary>
        public static List<T> ReadList<T>(BinaryReader reader, Func<BinaryReader, T> readItem)
        {
            int count = ReadCount(reader);
            var list = new List<T>(count);
            for (int index = 0; index < count; index++)
            {
                list.Add(readItem(reader));
            }
            return list;
        }

        public static void WriteList<T>(BinaryWriter writer, ICollection<T> items, Action<BinaryWriter, T> writeItem)
        {
            WriteCount(writer, items.Count);
            foreach (T item in items)
            {
                writeItem(writer, item);
            }
        }

        /// <summary>
        /// An optional object: null when the flag is clear.
        /// </summary>
        public static T ReadOptional<T>(BinaryReader reader, Func<BinaryReader, T> readItem) where T : class
        {
            return reader.ReadBoolean() ? readItem(reader) : null;
        }

        public static void WriteOptional(BinaryWriter writer, IBinaryWritable item)
        {
            writer.Write(item != null);
            if (item != null)
            {
                item.WriteTo(writer);
            }
        }

        /// <summary>
        /// The body alone, with no flag before it.
        /// </summary>
        public static void Write(BinaryWriter writer, IBinaryWritable item)
        {
            item.WriteTo(writer);
        }
    }
}
