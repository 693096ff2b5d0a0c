using System;
using System.Collections.Generic;
using System.IO;
using Collections;

namespace App.Engine.Events
{
    /// <summary>
    /// Reads a datasheet: a JSON array with one object per record. The parser takes trailing
    /// text as part of the value, so the text is trimmed first.
    /// </summary>
    internal static class Datasheet
    {
        internal static List<JsonValue> Records(Stream input)
        {
            using (var reader = new StreamReader(input))
            {
                return JsonValue.Parse(reader.ReadToEnd().Trim()).ToList();
            }
        }

        /// <summary>
        /// An enum member given by name.
        /// </summary>
        internal static T Member<T>(JsonValue value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value.ToText());
        }
    }
}
