/*
 * Holds fixed UI colours and wraps text in a colour by formatting it with the colour's red, green
 * and blue bytes. Each 32-bit colour is also kept as a float Color through Unity's implicit
 * conversion, which divides each byte by 255. Wrap uses one format string with three channel
 * arguments. WrapFormatted uses another that also takes a style, which WrapYellow supplies from
 * the string table. Alpha is passed to neither format.
 */
using StringTables;
using UnityEngine;

namespace Bindings
{
    public static class Palette
    {
        public static readonly Color White = Color.white;
        public static readonly Color Red = Color.red;
        public static readonly Color32 DarkBrown = new Color32(0x3e, 0x33, 0x2e, 0xff);
        public static readonly Color DarkBrownColor = DarkBrown;
        public static readonly Color32 Orange32 = new Color32(0xd8, 0x6b, 0x00, 0xff);
        public static readonly Color OrangeColor = Orange32;
        public static readonly Color32 Yellow32 = new Color32(0xff, 0xff, 0x00, 0xff);
        public static readonly Color YellowColor = Yellow32;
        public static readonly Color32 DarkGray32 = new Color32(0x32, 0x32, 0x32, 0xff);
        public static readonly Color DarkGrayColor = DarkGray32;

        public static string WrapDark(string s)
        {
            return Wrap(s, DarkBrown);
        }

        public static string WrapOrange(string s)
        {
            return Wrap(s, Orange32);
        }

        public static string WrapYellow(string s)
        {
            return WrapFormatted(s, Yellow32, StringTable.GetCachedString590());
        }

        public static string Wrap(string s, Color32 c)
        {
            return string.Format(StringTable.GetCachedString591(), s, c.r, c.g, c.b);
        }

        public static string WrapFormatted(string s, Color32 c, string style)
        {
            return string.Format(StringTable.GetCachedString592(), s, c.r, c.g, c.b, style);
        }
    }
}
