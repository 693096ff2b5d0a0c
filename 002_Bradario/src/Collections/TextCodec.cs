using System.Text;

namespace Collections
{
    /// <summary>
    /// Scrambles text so it does not read plainly in saves and preference keys. Each character is
    /// changed only in its low seven bits, so it stays inside its block of 128 and never becomes
    /// half of a surrogate pair; the result always survives UTF-8.
    /// </summary>
    public static class TextCodec
    {
        private const int Shift = 43;

        /// <summary>
        /// Symmetric: applying it twice with the same key gives the text back.
        /// </summary>
        public static string Scramble(string text, ushort key)
        {
            var result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                result.Append((char)(text[i] ^ ((key + i) & 0x7F)));
            }
            return result.ToString();
        }

        public static string Encode(string text)
        {
            return Rotate(text, Shift);
        }

        /// <summary>
        /// Undoes Encode.
        /// </summary>
        public static string Decode(string text)
        {
            return Rotate(text, -Shift);
        }

        private static string Rotate(string text, int shift)
        {
            var result = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                result.Append((char)((c & ~0x7F) | ((c + shift) & 0x7F)));
            }
            return result.ToString();
        }
    }
}
