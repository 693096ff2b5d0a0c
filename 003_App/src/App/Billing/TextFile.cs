/*
 * Reads or replaces a whole text file with a StreamReader or StreamWriter; the using blocks close
 * the file even when the read or write throws.
 */
using System.IO;

namespace App.Billing {
	public class TextFile {
		public static string ReadAllText(string path) {
			string result;
			using (StreamReader streamReader = new StreamReader(path)) {
				result = streamReader.ReadToEnd();
			}
			return result;
		}

		public static void WriteAllText(string path, string contents) {
			using (StreamWriter streamWriter = new StreamWriter(path)) {
				streamWriter.Write(contents);
			}
		}
	}
}
