/*
 * Keeps an append-only log of entries, each a kind, a time in whole seconds and a text value, and
 * saves it as one length-prefixed byte block. Entries loaded from a save stay as raw bytes in
 * archived and are decoded only when ReadAll runs. Entries appended since then wait in pending.
 * WriteTo emits archived followed by the encoded pending entries under one count, so the next load
 * sees them all as archived bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;

using App.Engine.Model;
using Bindings;
using Collections;
using Model;
using StringTables;

namespace App.Engine.Model
{
    public sealed class EventLog : IBinaryWritable
    {
        /// <summary>
        /// Encoded entries exactly as they were read from the save. ReadAll parses them again on
        /// each call, and WriteTo copies them out unchanged.
        /// </summary>
        byte[] archived;
        List<EventLogEntry> pending;

        public EventLog()
        {
            archived = new byte[0];
            pending = new List<EventLogEntry>(16);
        }

        /// <summary>
        /// Reads the count prefix that WriteTo writes, then that many raw bytes. No entry is
        /// decoded here.
        /// </summary>
        public EventLog(BinaryReader reader, EighthTier tier)
        {
            int length = CollectionIO.ReadCount(reader);
            this.archived = reader.ReadBytes(length);
            this.pending = new List<EventLogEntry>(16);
        }

        public void WriteTo(BinaryWriter writer)
        {
            // Pending entries are encoded into a scratch stream first so the total length is known
            // before the count goes out. Pending is not cleared or merged into archived, so
            // calling WriteTo twice gives the same bytes.
            if (pending.Count > 0)
            {
                using (var stream = new MemoryStream(2048))
                {
                    using (var entryWriter = new BinaryWriter(stream))
                    {
                        for (int index = 0; index < pending.Count; index++)
                        {
                            pending[index].Write(entryWriter);
                        }

                        // The count covers both parts. For example, 100 archived bytes plus 35 new
                        // bytes are written as 135, followed by the two byte runs back to back.
                        CollectionIO.WriteCount(writer, archived.Length + (int)stream.Length);
                        writer.Write(archived);
                        // GetBuffer can return more bytes than were written, so only the first
                        // stream.Length bytes are copied.
                        writer.Write(stream.GetBuffer(), 0, (int)stream.Length);
                    }
                }
            }
            else
            {
                CollectionIO.WriteCount(writer, archived.Length);
                writer.Write(archived);
            }
        }

        public void Append(ErrorDomain kind)
        {
            pending.Add(new EventLogEntry(kind, DateTime.UtcNow, string.Empty));
        }

        public void AppendWithValue(ErrorDomain kind, JsonValue value)
        {
            pending.Add(new EventLogEntry(kind, DateTime.UtcNow, value.ToJsonString(false)));
        }

        public void Clear()
        {
            archived = new byte[0];
            pending.Clear();
        }

        public IList<EventLogEntry> ReadAll()
        {
            var entries = new List<EventLogEntry>(pending.Count);

            using (var stream = new MemoryStream(archived))
            {
                using (var reader = new BinaryReader(stream))
                {
                    // Entries carry no count of their own, so reading goes on until the stream is
                    // used up. A cut-short block makes the BinaryReader throw at the end of the
                    // stream.
                    while (stream.Position < stream.Length)
                    {
                        entries.Add(new EventLogEntry(reader));
                    }
                }
            }

            // Archived entries come first and pending ones follow in append order, which is also
            // the order WriteTo saves them in.
            foreach (var entry in pending)
            {
                entries.Add(entry);
            }

            return entries;
        }

        /// <summary>
        /// Each entry goes to the stream as an Int16 kind, an Int32 seconds value and a
        /// length-prefixed string.
        /// </summary>
        public struct EventLogEntry
        {
            readonly Quantity kind;
            readonly Quantity time;
            readonly string value;

            public EventLogEntry(ErrorDomain kind, DateTime time, string value)
            {
                // The kind is held as an int but written as Int16, so kind values outside the
                // Int16 range do not survive a save and load.
                this.kind = (Quantity)(int)kind;
                this.time = (Quantity)new ServerTimestamp(time).Seconds;
                // The stored text is the scrambled form and is written as is. Value() runs it
                // through the same Scramble call before it parses the result.
                this.value = TextCodec.Scramble(value, 23273);
            }

            public EventLogEntry(BinaryReader reader)
            {
                this.kind = (Quantity)(int)reader.ReadInt16();
                this.time = (Quantity)reader.ReadInt32();
                this.value = reader.ReadString();
            }

            public ErrorDomain Kind()
            {
                return (ErrorDomain)(int)kind;
            }

            public DateTime Time()
            {
                return new ServerTimestamp((int)time).ToDateTime();
            }

            public JsonValue Value()
            {
                return JsonValue.Parse(TextCodec.Scramble(value, 23273));
            }

            public void Write(BinaryWriter writer)
            {
                writer.Write((short)(int)kind);
                writer.Write((int)time);
                writer.Write(value);
            }

            public override string ToString()
            {
                return string.Format(StringTable.GetString1231(), Kind(), Time(), Value().ToString());
            }
        }
    }
}

namespace Bindings
{
    public static class NameExtensions
    {
        public static string GetName(this AchievementDefinition definition)
        {
            return definition.PlatformId;
        }
    }
}
