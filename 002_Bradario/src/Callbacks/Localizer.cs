namespace Callbacks
{
	public static class Localizer
	{
		public static readonly string Label = StringTables.StringTable.StringAt757();
		private static readonly string prefix = StringTables.StringTable.StringAt758();
		/// <summary>
		/// Prepends a prefix read once from the string table.
		/// </summary>
		public static string WithPrefix(string t)
		{
			return prefix + t;
		}
	}
}
