/*
 * Extension helpers for the binary wire format: an array travels as its 7-bit encoded count
 * followed by each item through a caller-given delegate, and a DateTime as one Int64.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Jallelix
{
    public static class BinaryExtensions
    {
        /// <summary>
        /// Reads a 7-bit encoded count, then that many items.
        /// </summary>
        public static T[] ReadArray<T>(this BinaryReader reader, Func<BinaryReader, T> read)
        {
            // The count sizes the array up front; a count of 0 gives an empty array and reads
            // nothing more.
            T[] items = new T[reader.Read7BitEncodedInt()];

            for (int i = 0; i < items.Length; i++) {
                items[i] = read(reader);
            }

            return items;
        }

        public static void WriteArray<T>(this BinaryWriter writer, IList<T> items, Action<BinaryWriter, T> write)
        {
            // For example, three items write the single count byte 0x03 first, since counts under
            // 128 take one byte.
            writer.Write7BitEncodedInt(items.Count);

            foreach (T item in items) {
                write(writer, item);
            }
        }

        public static void Write(this BinaryWriter writer, IBinarySerializable value)
        {
            value.Write(writer);
        }

        /// <summary>
        /// The date travels as DateTime.ToBinary, which keeps its Kind.
        /// </summary>
        public static DateTime ReadDateTime(this BinaryReader reader)
        {
            return DateTime.FromBinary(reader.ReadInt64());
        }

        public static void Write(this BinaryWriter writer, DateTime value)
        {
            writer.Write(value.ToBinary());
        }
    }
}
