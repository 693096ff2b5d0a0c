/*
 * Accumulates report lines in one StringBuilder, with every labelled overload ending in one of
 * three format strings. Numeric overloads first turn their number into text with a shared format
 * from the string table. The pixels overloads pass a third argument into their format string.
 * ToString returns everything appended so far, and nothing here clears the builder.
 */
using System.Text;
using Collections;
using StringTables;
using Callbacks;

namespace Bindings
{
    /// <summary>
    /// Builds a report with one line per entry. Labels go through Localizer.Get and values do
    /// not.
    /// </summary>
    public sealed class ReportBuilder
    {
        private readonly StringBuilder sb;

        public ReportBuilder()
        {
            this.sb = new StringBuilder();
        }

        public void AppendLine()
        {
            this.sb.AppendLine();
        }

        public void Add(string line)
        {
            this.sb.AppendLine(line);
        }

        public void Add(string name, int i)
        {
            this.Add(name, i.ToString(StringTable.GetString256()));
        }

        public void Add(string name, long i)
        {
            this.Add(name, i.ToString(StringTable.GetString256()));
        }

        /// <summary>
        /// Coin amounts go through BinaryIO.Format rather than the shared numeric format.
        /// </summary>
        public void Add(string name, CoinAmount amount)
        {
            this.Add(name, BinaryIO.Format(amount));
        }

        public void Add(string name, string value)
        {
            this.sb.AppendLine(string.Format(StringTable.GetCachedString587(), Localizer.Get(name), value));
        }

        /// <summary>
        /// Differs from Add(string, string) only in the format string it uses.
        /// </summary>
        public void AddWithCulture(string name, string value)
        {
            this.sb.AppendLine(string.Format(StringTable.GetCachedString588(), Localizer.Get(name), value));
        }

        public void Add(string name, long l, int pixels)
        {
            this.Add(name, l.ToString(StringTable.GetString256()), pixels);
        }

        public void Add(string name, string s, int pixels)
        {
            this.sb.AppendLine(string.Format(StringTable.GetCachedString589(), Localizer.Get(name), s, pixels));
        }

        public override string ToString()
        {
            return this.sb.ToString();
        }
    }
}
