using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Jallelix
{
    /// <summary>
    /// Writes a message as its type id followed by its body, and reads it back with the reader
    /// registered for that id.
    /// </summary>
    public static class IMessageExtension
    {
        public delegate IMessage Reader(BinaryReader reader);

        private static Dictionary<ushort, Reader> readers = new Dictionary<ushort, Reader>();

        /// <summary>
        /// Replaces the table of readers with the given one.
        /// </summary>
        public static void Register(Dictionary<ushort, Reader> table)
        {
            readers = new Dictionary<ushort, Reader>(table);
        }

        public static ushort GetTypeId<T>()
        {
            return GetTypeId(typeof(T));
        }

        private static ushort GetTypeId(Type type)
        {
            MessageAttribute attribute = type.GetCustomAttribute<MessageAttribute>();

            if (attribute == null) {
                throw new ArgumentException(type.FullName);
            }

            return attribute.Id;
        }

        public static void Serialize(BinaryWriter writer, IMessage message)
        {
            writer.Write(GetTypeId(message.GetType()));
            ((IBinarySerializable)message).Write(writer);
        }

        /// <summary>
        /// An id with no registered reader is refused.
        /// </summary>
        public static IMessage Deserialize(BinaryReader reader)
        {
            ushort id = reader.ReadUInt16();

            if (!readers.TryGetValue(id, out Reader read)) {
                throw new InvalidDataException();
            }

            return read(reader);
        }
    }
}
