/*
 * Exposes a UI Text component to scripts, on top of the alpha binding from
 * GraphicBindings.CreateAlphaBinding(). Text, font and font size are read-write. Preferred width
 * and height get only a getter, so scripts can read them but not assign them.
 */
using UnityEngine;
using UnityEngine.UI;
using MoonSharp.Interpreter;
using Achievements;
using Bindings;
using StringTables;

namespace Callbacks
{
	public static class TextBindings
	{
		public static BindingRegistry Register()
		{
			return new UserDataBuilder<Text>(StringTable.GetCachedString634(), GraphicBindings.CreateAlphaBinding())
				.AddProperty<string>(StringTable.GetCachedString634(), GetText, SetText)
				.AddProperty<Font>(StringTable.GetCachedString628(), GetFont, SetFont)
				.AddProperty<int>(StringTable.GetCachedString670(), GetFontSize, SetFontSize)
				.AddProperty(StringTable.GetCachedString671(), GetPreferredWidth)
				.AddProperty(StringTable.GetCachedString672(), GetPreferredHeight);
		}

		static string GetText(Text text) {
			return text.text;
		}
		static void SetText(Text text, string value) {
			text.text = value;
		}

		static Font GetFont (Text text) {
			return text.font;
		}
		static void SetFont(Text text, Font value) {
			text.font = value;
		}

		static int GetFontSize (Text text) {
			return text.fontSize;
		}
		static void SetFontSize(Text text, int value) {
			text.fontSize = value;
		}

		/// <summary>
		/// Unity's layout computes the preferred sizes from the current text, font and font size,
		/// so they change after SetText or SetFontSize.
		/// </summary>
		static float GetPreferredWidth (Text text) {
			return text.preferredWidth;
		}
		static float GetPreferredHeight (Text text) {
			return text.preferredHeight;
		}
	}
}
