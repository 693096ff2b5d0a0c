using System.Collections.Generic;
using System.IO;
using Collections;

namespace Callbacks
{
	/// <summary>
	/// Translates text keys into the current language. The language file is a JSON object of key
	/// to text; a text may hold {name} parts, filled from Variables.
	/// </summary>
	public static class Localizer
	{
		private static Dictionary<string, string> texts = new Dictionary<string, string>();

		public static readonly Dictionary<string, string> Variables = new Dictionary<string, string>();

		public static readonly string Label = StringTables.StringTable.StringAt757();
		private static readonly string prefix = StringTables.StringTable.StringAt758();
		/// <summary>
		/// Prepends a prefix read once from the string table.
		/// </summary>
		public static string WithPrefix(string text)
		{
			return prefix + text;
		}

		/// <summary>
		/// Replaces the texts with those of a language file.
		/// </summary>
		public static void Load(Stream input)
		{
			var loaded = new Dictionary<string, string>();
			using (var reader = new StreamReader(input))
			{
				foreach (KeyValuePair<string, JsonValue> pair in JsonValue.Parse(reader.ReadToEnd().Trim()).Properties())
				{
					loaded[pair.Key] = pair.Value.ToText();
				}
			}
			texts = loaded;
		}

		/// <summary>
		/// The text of the key with its variables filled in; a key with no text stands for itself.
		/// </summary>
		public static string Get(string key)
		{
			string text;
			if (!texts.TryGetValue(key, out text))
			{
				return key;
			}
			foreach (KeyValuePair<string, string> variable in Variables)
			{
				text = text.Replace("{" + variable.Key + "}", variable.Value);
			}
			return text;
		}

		/// <summary>
		/// The text of the key, used as a format for the arguments.
		/// </summary>
		public static string Format(string key, params object[] args)
		{
			return string.Format(Get(key), args);
		}
	}
}
