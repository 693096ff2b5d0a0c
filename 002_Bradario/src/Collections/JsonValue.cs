/*
 * A JSON value is held as a window (text, offset, length) onto a string, and nothing is parsed
 * until asked. Kind checks, conversions and lookups scan that window on demand with the Skip
 * helpers. Every child returned by an indexer or enumerator shares the same string with a narrower
 * window, so each lookup rescans from the start of its parent. Values built from C# numbers,
 * strings, arrays or objects are serialized into fresh text when constructed. WriteValue,
 * WriteArray and WriteObject call each other recursively to write values back out, compact or
 * indented, and the default value with null text counts as Null.
 */
namespace Collections
{
    /// <summary>
    /// Json パーサー
    /// </summary>
    public partial struct JsonValue : System.IComparable<JsonValue>, System.IEquatable<JsonValue>
    {
        /// <summary>
        /// Shared by a parsed value and all the children cut from it; it is never changed after
        /// construction.
        /// </summary>
        private readonly string text;
        /// <summary>
        /// The value spans text[offset, offset + length), and every scan stops at offset + length.
        /// </summary>
        private readonly int offset;
        private readonly int length;

        public JsonValue(bool value)
        {
            text = value ? "true" : "false";
            offset = 0;
            length = text.Length;
        }
        public JsonValue(int value)
        {
            text = value.ToString();
            offset = 0;
            length = text.Length;
        }
        public JsonValue(long value)
        {
            text = value.ToString();
            offset = 0;
            length = text.Length;
        }
        public JsonValue(float value)
        {
            // The invariant culture keeps '.' as the decimal point, which ParseDouble expects when
            // the text is read back.
            text = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            offset = 0;
            length = text.Length;
        }
        public JsonValue(double value)
        {
            text = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            offset = 0;
            length = text.Length;
        }
        /// <summary>
        /// Quotes and escapes value. '"', '\\' and the control characters \n \t \r \b \f get
        /// backslash escapes, and everything else is copied as is, so a"b becomes "a\"b" with
        /// length 6.
        /// </summary>
        public JsonValue(string value)
        {
            var tmp = new System.Text.StringBuilder(value.Length + 2);
            tmp.Append('"');
            for (int i = 0; i < value.Length; ++i) {
                switch(value[i]) {
                case '"' :
                        tmp.Append('\\');
                        tmp.Append('"');
                    continue;
                case '\\' :
                        tmp.Append('\\');
                        tmp.Append('\\');
                    continue;
                case '\n' :
                        tmp.Append('\\');
                        tmp.Append('n');
                    continue;
                case '\t' :
                        tmp.Append('\\');
                        tmp.Append('t');
                    continue;
                case '\r' :
                        tmp.Append('\\');
                        tmp.Append('r');
                    continue;
                case '\b' :
                        tmp.Append('\\');
                        tmp.Append('b');
                    continue;
                case '\f' :
                        tmp.Append('\\');
                        tmp.Append('f');
                    continue;
                }
                tmp.Append(value[i]);
            }
            tmp.Append('"');
            text = tmp.ToString();
            offset = 0;
            length = text.Length;
        }
        public JsonValue(System.Collections.Generic.IEnumerable<JsonValue> value)
        {
            using(var sw = new System.IO.StringWriter()) {
                // Writes compact JSON at depth 0. Each element goes through WriteValue, so strings
                // keep their escaped form.
                WriteArray(sw, value, 0);
                text = sw.ToString();
                offset = 0;
                length = text.Length;
                return;
            }
        }
        public JsonValue(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, JsonValue>> value)
        {
            using(var sw = new System.IO.StringWriter()) {
                // Writes compact JSON at depth 0, and WriteObject escapes and quotes every key
                // again.
                WriteObject(sw, value, 0);
                text = sw.ToString();
                offset = 0;
                length = text.Length;
                return;
            }
        }
        /// <summary>
        /// Used by Parse and by lookups to make views that point into an existing string.
        /// </summary>
        private JsonValue(string text, int offset, int length)
        {
            this.text = text;
            this.offset = offset;
            this.length = length;
        }

        /// <summary>
        /// An out-of-range index or a non-array value gives an empty Null value.
        /// </summary>
        public JsonValue this[int index]
        {
            get { return this.ElementAt(index); }
        }

        /// <summary>
        /// A missing key or a non-object value gives an empty Null value.
        /// </summary>
        public JsonValue this[string key]
        {
            get { return this.GetValue(key); }
        }

        /// <summary>
        /// The default struct, with null text, which GetKind reports as Null.
        /// </summary>
        public static readonly JsonValue Empty = new JsonValue();

        /// <summary>
        /// Looks only at the first character. "-3" and anything unrecognised count as Number, and
        /// the text is not checked any further.
        /// </summary>
        public JsonType GetKind()
        {
            if(text == null || length == 0) {
                return JsonType.Null;
            }
            switch(text[offset]) {
            case '"':
                return JsonType.String;
            case '[':
                return JsonType.Array;
            case '{':
                return JsonType.Object;
            case 't':case 'f':
                return JsonType.Boolean;
            case 'n':
                return JsonType.Null;
            default:
                return JsonType.Number;
            }
        }

        /// <summary>
        /// Skips leading whitespace, ':' and ',' and keeps the rest of the string, up to its end,
        /// as the span. No syntax is checked here.
        /// </summary>
        public static JsonValue Parse(string text)
        {
            int offset = SkipSeparators(text);
            return new JsonValue(text, offset, text.Length - offset);
        }

        /// <summary>
        /// A string is false only when it is "" (length 2, just the quotes), so "false" or "0" is
        /// true. Arrays and objects are true even when empty, and a number is true unless it parses
        /// to 0.
        /// </summary>
        public bool ToBool()
        {
            switch(this.GetKind()) {
            case JsonType.Null:
                return false;
            case JsonType.Boolean:
                return this.IsTrue();
            case JsonType.Number:
                return this.NumberToDouble(0) != 0;
            case JsonType.String:
                return this.length != 2;
            case JsonType.Array:
            case JsonType.Object:
                return true;
            default:
                return false;
            }
        }

        /// <summary>
        /// Only the first character is checked, matching GetKind.
        /// </summary>
        private bool IsTrue()
        {
            return this.text[this.offset] == 't';
        }

        /// <summary>
        /// Strings are read between their quotes: a string "42" gives 42, while "4.2" gives
        /// defaultValue because ParseInt rejects '.'. Null, arrays and objects give defaultValue.
        /// </summary>
        public int ToInt(int defaultValue = 0)
        {
            switch(this.GetKind()) {
            case JsonType.Boolean:
                return this.IsTrue() ? 1 : 0;
            case JsonType.Number:
                return this.NumberToInt(defaultValue);
            case JsonType.String:
                return JsonParser.ParseInt(this.text, this.offset + 1, this.length - 2, defaultValue);
            default:
                return defaultValue;
            }
        }
        /// <summary>
        /// A number with '.', 'e' or 'E' anywhere in it takes the floating-point path.
        /// </summary>
        private bool IsInteger()
        {
            for(int i = offset; i < offset + length; i++) {
                switch(text[i]) {
                case '.':
                case 'E':
                case 'e':
                    return false;
                }
            }
            return true;
        }
        private int NumberToInt(int defaultValue = 0)
        {
            if(IsInteger()) {
                return JsonParser.ParseInt(this.text, this.offset, this.length, defaultValue);
            } else {
                // The cast truncates toward zero: 2.9 gives 2, -2.9 gives -2 and 1e2 gives 100.
                return (int)JsonParser.ParseDouble(this.text, this.offset, this.length, defaultValue);
            }
        }

        /// <summary>
        /// Same rules as ToInt, parsing into a long.
        /// </summary>
        public long ToLong(long defaultValue = 0)
        {
            switch(this.GetKind()) {
            case JsonType.Boolean:
                return this.IsTrue() ? 1 : 0;
            case JsonType.Number:
                return this.NumberToLong(defaultValue);
            case JsonType.String:
                return JsonParser.ParseLong(this.text, this.offset + 1, this.length - 2, defaultValue);
            default:
                return defaultValue;
            }
        }

        private long NumberToLong(long defaultValue = 0)
        {
            if(IsInteger()) {
                return JsonParser.ParseLong(this.text, this.offset, this.length, defaultValue);
            } else {
                return (long)JsonParser.ParseDouble(this.text, this.offset, this.length, defaultValue);
            }
        }

        /// <summary>
        /// Unlike ToInt, a string's contents may have a fraction or an exponent, since ParseDouble
        /// accepts both.
        /// </summary>
        public float ToFloat(float defaultValue = 0f)
        {
            switch(this.GetKind()) {
            case JsonType.Boolean:
                return this.IsTrue() ? 1 : 0;
            case JsonType.Number:
                return this.NumberToFloat(defaultValue);
            case JsonType.String:
                return JsonParser.ParseFloat(this.text, this.offset + 1, this.length - 2, defaultValue);
            default:
                return defaultValue;
            }
        }
        private float NumberToFloat(float defaultValue = 0f)
        {
            return JsonParser.ParseFloat(this.text, this.offset, this.length, defaultValue);
        }
        public double ToDouble(double defaultValue = 0)
        {
            switch(this.GetKind()) {
            case JsonType.Boolean:
                return this.IsTrue() ? 1 : 0;
            case JsonType.Number:
                return this.NumberToDouble(defaultValue);
            case JsonType.String:
                return JsonParser.ParseDouble(this.text, this.offset + 1, this.length - 2, defaultValue);
            default:
                return defaultValue;
            }
        }
        private double NumberToDouble(double defaultValue = 0)
        {
            return JsonParser.ParseDouble(this.text, this.offset, this.length, defaultValue);
        }

        /// <summary>
        /// Numbers come back as their raw text, so 1e3 stays "1e3". Strings are unquoted and
        /// unescaped. Null, arrays and objects give defaultValue, so use ToString or ToJsonString
        /// for their JSON text.
        /// </summary>
        public string ToText(string defaultValue = "")
        {
            switch(this.GetKind()) {
            case JsonType.Boolean:
                return this.IsTrue() ? "true" : "false";
            case JsonType.Number:
                return this.text.Substring(this.offset, this.length);
            case JsonType.String:
                return this.UnescapeString();
            default:
                return defaultValue;
            }
        }
        private string UnescapeString()
        {
            // offset + 1 and the exclusive end offset + length - 1 drop both quotes.
            return JsonParser.Unescape(this.text, this.offset + 1, this.offset + this.length - 1);
        }

        public System.Collections.Generic.List<JsonValue> ToList()
        {
            // Count only sizes the list, and Elements decides what is added, so a non-array gives
            // an empty list.
            var list = new System.Collections.Generic.List<JsonValue>(this.Count());
            foreach(var item in this.Elements()) {
                list.Add(item);
            }
            return list;
        }

        public System.Collections.Generic.Dictionary<string, JsonValue> ToDictionary()
        {
            var dictionary = new System.Collections.Generic.Dictionary<string, JsonValue>(this.Count());
            // For a duplicate key, the later pair overwrites the earlier one, while GetValue
            // returns the first.
            foreach(var pair in this.Properties()) {
                dictionary[pair.Key] = pair.Value;
            }
            return dictionary;
        }

        /// <summary>
        /// Walks Elements from the start, so each call takes linear time. A negative index counts
        /// from the end: -1 in [a,b,c] becomes 2.
        /// </summary>
        public JsonValue ElementAt(int index)
        {
            if(this.GetKind() == JsonType.Array) {
                if(index < 0) {
                    index += this.Count();
                }
                foreach(var item in this.Elements()) {
                    if(index-- == 0) {
                        return item;
                    }
                }
            }
            return new JsonValue();
        }
        /// <summary>
        /// Counts the top-level commas between the brackets and adds one. Nested containers raise
        /// the depth and strings are skipped whole, so [1,[2,3],"a,b"] gives 3. The kind is not
        /// checked here.
        /// </summary>
        private int Count()
        {
            int count = 1;
            int depth = 0;
            // The local offset is the index of the closing bracket, which the scan leaves out.
            for(int offset = this.offset + this.length - 1, i = this.offset + 1; i < offset; i++) {
                switch(this.text[i]) {
                case '[':case '{':
                    depth++;
                    continue;
                case ']':case '}':
                    depth--;
                    continue;
                case ',':
                    if(depth == 0) {
                        ++count;
                    }
                    continue;
                case '"':
                    // SkipString returns the index after the closing quote, and the -1 makes up
                    // for the loop's i++.
                    i = this.SkipString(i) - 1;
                    continue;
                }
            }
            return count;
        }
        /// <summary>
        /// For each pair it steps over the key, the separators and the value, and it returns the
        /// first key that matches.
        /// </summary>
        public JsonValue GetValue(string key)
        {
            if(GetKind() == JsonType.Object) {
                int offset = this.offset + this.length - 1;
                int keyOffset = this.SkipSeparators(this.offset + 1);
                while(keyOffset < offset) {
                    int keyEnd = this.SkipString(keyOffset);
                    int valueOffset = this.SkipSeparators(keyEnd + 1);
                    int valueEnd = this.SkipValue(valueOffset);
                    // Narrows the key to the characters between its quotes. These are compared
                    // raw, so a key written with escapes in the text matches only that escaped
                    // spelling.
                    ++keyOffset;
                    --keyEnd;
                    if(key.Length == keyEnd - keyOffset && JsonParser.RegionEquals(key, 0, this.text, keyOffset, key.Length)) {
                        return new JsonValue(this.text, valueOffset, valueEnd - valueOffset);
                    }
                    // valueEnd + 1 steps over the character that ended the value. SkipSeparators
                    // also passes commas, so pairs are found by position rather than by checking
                    // the punctuation.
                    keyOffset = SkipSeparators(valueEnd + 1);
                }
            }
            return new JsonValue();
        }

        /// <summary>
        /// Lazy iterator. Each item is a view into the same text, cut out by SkipValue, and a
        /// non-array yields nothing.
        /// </summary>
        public System.Collections.Generic.IEnumerable<JsonValue> Elements()
        {
            if(this.GetKind() == JsonType.Array) {
                int offset = this.offset + this.length - 1;
                int itemOffset = SkipSeparators(this.offset + 1);
                while(itemOffset < offset) {
                    int itemEnd = this.SkipValue(itemOffset);
                    yield return new JsonValue(this.text, itemOffset, itemEnd - itemOffset);
                    itemOffset = SkipSeparators(itemEnd + 1);
                }
            }
            yield break;
        }

        /// <summary>
        /// Same walk as Elements, with a running index that starts at 0.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, JsonValue>> IndexedElements()
        {
            if(this.GetKind() == JsonType.Array) {
                int offset = this.offset + this.length - 1;
                int index = 0;
                int itemOffset = SkipSeparators(this.offset + 1);
                while(itemOffset < offset) {
                    int itemEnd = this.SkipValue(itemOffset);
                    yield return new System.Collections.Generic.KeyValuePair<int, JsonValue>(
                        index++, new JsonValue(this.text, itemOffset, itemEnd - itemOffset));
                    itemOffset = SkipSeparators(itemEnd + 1);
                }
            }
            yield break;
        }

        /// <summary>
        /// Keys are unescaped for the caller, unlike the raw comparison in GetValue.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, JsonValue>> Properties()
        {
            if(GetKind() == JsonType.Object) {
                int offset = this.offset + this.length - 1;
                int keyOffset = this.SkipSeparators(this.offset + 1);
                while(keyOffset < offset) {
                    int keyEnd = this.SkipString(keyOffset);
                    int valueOffset = this.SkipSeparators(keyEnd + 1);
                    int valueEnd = this.SkipValue(valueOffset);
                    yield return new System.Collections.Generic.KeyValuePair<string, JsonValue>(
                        JsonParser.Unescape(this.text, keyOffset + 1, keyEnd - 1),
                        new JsonValue(this.text, valueOffset, valueEnd - valueOffset));
                    keyOffset = SkipSeparators(valueEnd + 1);
                }
            }
            yield break;
        }

        /// <summary>
        /// Returns the exclusive end of the value that starts at offset, choosing the scanner by
        /// its first character. At or past the span end it returns the span end.
        /// </summary>
        private int SkipValue(int offset)
        {
            int end = this.offset + this.length;
            if(end <= offset) {
                return end;
            }
            switch(this.text[offset]) {
            case '"':
                return this.SkipString(offset);
            case '[':case '{':
                return this.SkipContainer(offset);
            default:
                return this.SkipLiteral(offset);
            }
        }

        /// <summary>
        /// Static form used by Parse over a whole string. Both forms skip ':' and ',' just like
        /// whitespace.
        /// </summary>
        private static int SkipSeparators(string text)
        {
            for(int i = 0; i < text.Length; ++i) {
                switch(text[i]) {
                case ' ':case '\t':case '\r':case '\n':
                case ':':case ',':
                    continue;
                default:
                    return i;
                }
            }
            return text.Length;
        }

        private int SkipSeparators(int offset)
        {
            int end = this.offset + this.length;
            for(; offset < end; ++offset) {
                switch(this.text[offset]) {
                case ' ':case '\t':case '\r':case '\n':
                case ':':case ',':
                    continue;
                default:
                    return offset;
                }
            }
            return end;
        }

        /// <summary>
        /// Returns the index of the first whitespace, quote, colon, comma or closing bracket, so
        /// for 12,3 it stops at the comma.
        /// </summary>
        private int SkipLiteral(int offset)
        {
            int end = this.offset + this.length;
            for(; offset < end; ++offset) {
                switch(this.text[offset]) {
                case ' ':case '\t':case '\r':case '\n':
                case '"':case ':':case ',':case ']':case '}':
                    return offset;
                }
            }
            return end;
        }

        /// <summary>
        /// offset must be at the opening quote, and the result is the index just after the closing
        /// quote. A backslash skips the next character, so in "a\"b" the escaped quote does not end
        /// the string and the result from 0 is 6. An unterminated string runs to the span end.
        /// </summary>
        private int SkipString(int offset)
        {
            int end = this.offset + this.length;
            ++offset;
            for(; offset < end; ++offset) {
                switch(this.text[offset]) {
                case '"':
                    return offset + 1;
                case '\\':
                    ++offset;
                    continue;
                }
            }
            return end;
        }

        /// <summary>
        /// Counts '[' and '{' against ']' and '}' without matching their types, and skips strings
        /// so brackets inside them don't count. Returns the index after the bracket that brings the
        /// depth back to 0.
        /// </summary>
        private int SkipContainer(int offset)
        {
            int end = this.offset + this.length;
            int depth = 0;
            for(; offset < end; ++offset) {
                switch(this.text[offset]) {
                case '[':case '{':
                    ++depth;
                    continue;
                case ']':case '}':
                    --depth;
                    if(depth == 0) {
                        return offset + 1;
                    }
                    continue;
                case '"':
                    offset = this.SkipString(offset) - 1;
                    continue;
                }
            }
            return end;
        }

        /// <summary>
        /// indented puts each element or pair on its own line, with four spaces per depth level.
        /// </summary>
        public string ToJsonString(bool indented = false)
        {
            var sw = new System.IO.StringWriter();
            this.WriteTo(sw, indented);
            return sw.ToString();
        }

        public void WriteTo(System.IO.TextWriter writer, bool indented = false)
        {
            WriteValue(writer, this, 0, indented);
        }

        private static void WriteSpaces(System.IO.TextWriter writer, int count)
        {
            for(int i = 0; i < count; i++) {
                writer.Write(' ');
            }
        }
        private static void WriteIndent(System.IO.TextWriter writer, int depth)
        {
            WriteSpaces(writer, depth * 4);
        }

        /// <summary>
        /// Arrays and objects are rebuilt from their parts, so the original whitespace is dropped.
        /// Null, including the default value, writes null. Booleans, numbers and strings are copied
        /// as their raw text.
        /// </summary>
        private static void WriteValue(System.IO.TextWriter writer, JsonValue json, int depth, bool indented = false)
        {
            switch(json.GetKind()) {
            case JsonType.Array:
                WriteArray(writer, json.Elements(), depth, indented);
                break;
            case JsonType.Object:
                {
                    WriteObject(writer, json.Properties(), depth, indented);
                    break;
                }
            case JsonType.Null:
                writer.Write("null");
                break;
            default:
                writer.Write(json.ToString());
                break;
            }
        }

        /// <summary>
        /// Indented [1,2] at depth 0 comes out on four lines: '[', four spaces and '1,', four
        /// spaces and '2', then ']'. Commas end lines rather than starting them.
        /// </summary>
        private static void WriteArray(System.IO.TextWriter writer,
            System.Collections.Generic.IEnumerable<JsonValue> items, int depth, bool indented = false)
        {
            if(indented) {
                writer.WriteLine('[');
            } else {
                writer.Write('[');
            }

            bool first = true;
            foreach(var item in items) {
                if(first) {
                    first = false;
                } else {
                    if(indented) {
                        writer.WriteLine(',');
                    } else {
                        writer.Write(',');
                    }
                }
                if(indented) {
                    WriteIndent(writer, depth + 1);
                }
                WriteValue(writer, item, depth + 1, indented);
            }

            if(indented) {
                writer.WriteLine();
                WriteIndent(writer, depth);
            }
            writer.Write(']');
        }

        private static void WriteObject(System.IO.TextWriter writer,
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, JsonValue>> pairs, 
            int depth, bool indented = false)
        {
            if(indented) {
                writer.WriteLine('{');
            } else {
                writer.Write('{');
            }

            // Indented mode enumerates pairs twice, once here for the longest key and again to
            // write them, so the sequence has to give the same pairs both times.
            int keyWidth = 0;
            if(indented) {
                foreach(var pair in pairs) {
                    keyWidth = System.Math.Max(keyWidth, pair.Key.Length);
                }
                // The +1 leaves at least one space after the colon. With keys a and abc, keyWidth
                // is 4, so a gets 3 spaces and abc gets 1, and the values start in one column.
                ++keyWidth;
            }

            {
                bool first = true;
                foreach(var pair in pairs) {
                    if(first) {
                        first = false;
                    } else {
                        if(indented) {
                            writer.WriteLine(',');
                        } else {
                            writer.Write(',');
                        }
                    }

                    if(indented) {
                        WriteIndent(writer, depth + 1);
                    }

                    // Keys are escaped and quoted again through the string constructor.
                    writer.Write(new JsonValue(pair.Key).ToString());
                    writer.Write(':');

                    if(indented) {
                        WriteSpaces(writer, keyWidth - pair.Key.Length);
                    }

                    WriteValue(writer, pair.Value, depth + 1, indented);
                }

                if(indented) {
                    writer.WriteLine();
                    WriteIndent(writer, depth);
                }
                writer.Write('}');
            }
        }
        /// <summary>
        /// Hash of the raw text, in line with the text-based Equals. Null hashes as the empty
        /// string.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
        public override bool Equals(object obj)
        {
            return (obj is JsonValue) && Equals((JsonValue)obj);
        }
        public override string ToString()
        {
            if(GetKind() == JsonType.Null) {
                return string.Empty;
            } else {
                return text.Substring(offset, length);
            }
        }
        /// <summary>
        /// Compares raw characters with culture-sensitive string.Compare rather than parsed values,
        /// with null text counting as empty. The length given is the longer of the two spans.
        /// </summary>
        public int CompareTo(JsonValue other)
        {
            string lhs = text ?? string.Empty;
            string rhs = other.text ?? string.Empty;
            return string.Compare(lhs, offset, rhs, other.offset, System.Math.Max(length, other.length));
        }
        public bool Equals(JsonValue other)
        {
            return CompareTo(other) == 0;
        }
        /// <summary>
        /// Conversions out use the To* defaults: false, 0 or an empty string when the value does
        /// not fit.
        /// </summary>
        public static implicit operator bool(JsonValue json)
        {
            return json.ToBool();
        }
        public static implicit operator int(JsonValue json)
        {
            return json.ToInt();
        }
        public static implicit operator long(JsonValue json)
        {
            return json.ToLong();
        }
        public static implicit operator float(JsonValue json)
        {
            return json.ToFloat();
        }
        public static implicit operator double(JsonValue json)
        {
            return json.ToDouble();
        }
        public static implicit operator string(JsonValue json)
        {
            return json.ToText();
        }
        /// <summary>
        /// Conversions in build new text through the matching constructors.
        /// </summary>
        public static implicit operator JsonValue(bool value)
        {
            return new JsonValue(value);
        }
        public static implicit operator JsonValue(int value)
        {
            return new JsonValue(value);
        }
        public static implicit operator JsonValue(long value)
        {
            return new JsonValue(value);
        }
        public static implicit operator JsonValue(float value)
        {
            return new JsonValue(value);
        }
        public static implicit operator JsonValue(double value)
        {
            return new JsonValue(value);
        }
        public static implicit operator JsonValue(string value)
        {
            return new JsonValue(value);
        }
    }
}
