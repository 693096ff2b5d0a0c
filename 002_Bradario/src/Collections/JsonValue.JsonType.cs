/*
 * Kinds a JsonValue reports, chosen by the first character of its span.
 */
namespace Collections
{
    public partial struct JsonValue
    {
        public enum JsonType
        {
            Null = 0,
            Boolean,
            Number,
            String,
            Array,
            Object,
        }
    }
}
