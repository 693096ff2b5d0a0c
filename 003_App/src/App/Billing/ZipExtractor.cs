/*
 * Unpacks each entry of a zip stream under targetDirectory, creating folders as needed and copying
 * file entries through one shared 4 KB buffer. Any entry whose full path would land outside the
 * target is skipped.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace App.Billing {
	public class ZipExtractor {
		public static void ExtractZip(Stream source, string targetDirectory) {
			ZipInputStream zipInputStream = new ZipInputStream(source);
			ZipEntry nextEntry = zipInputStream.GetNextEntry();
			byte[] buffer = new byte[4096];
			// A null or empty target means the current directory. The appended separator stops
			// sibling prefixes from matching: with root /data/out/, an entry that resolves to
			// /data/outside/x fails the check.
			string root = Path.GetFullPath(string.IsNullOrEmpty(targetDirectory) ? "." : targetDirectory);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)) {
				root += Path.DirectorySeparatorChar;
			}
			while (nextEntry != null) {
				// Entry names such as ../x resolve outside root and are skipped. The check is an
				// ordinal, case-sensitive prefix comparison.
				string targetPath = Path.Combine(targetDirectory, nextEntry.Name);
				if (!ZipExtractor.IsWithin(root, targetPath)) {
					nextEntry = zipInputStream.GetNextEntry();
					continue;
				}
				string directoryName = Path.GetDirectoryName(targetPath);
				if (directoryName.Length > 0) {
					Directory.CreateDirectory(directoryName);
				}
				// A directory entry only gets its folder created by the step above.
				if (!nextEntry.IsDirectory) {
					using (Stream stream = File.Create(targetPath)) {
						ZipExtractor.CopyStream(zipInputStream, stream, buffer);
					}
				}
				nextEntry = zipInputStream.GetNextEntry();
			}
		}

		private static bool IsWithin(string root, string path) {
			return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
		}

		private static void CopyStream(Stream input, Stream output, byte[] buffer) {
			bool copying = true;
			while (copying) {
				// Read returns 0 at the end of the current entry, which ends the copy for that
				// file.
				int bytesRead = input.Read(buffer, 0, buffer.Length);
				if (bytesRead > 0) {
					output.Write(buffer, 0, bytesRead);
				} else {
					output.Flush();
					copying = false;
				}
			}
		}
	}
}
