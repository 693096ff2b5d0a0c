/*
 * Packs byte arrays into raw deflate data, with no zlib or gzip header, and unpacks them, all in
 * memory.
 */
using System.IO;
using System.IO.Compression;

namespace Collections
{
    /// <summary>
    /// Plain deflate, as the saves and the packed assets use.
    /// </summary>
    public static class Compression
    {
        public static byte[] Deflate(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                // The compressor must be disposed before ToArray so that its last block is flushed
                // into output. ToArray still works on the closed MemoryStream.
                using (var deflate = new DeflateStream(output, CompressionLevel.Optimal))
                {
                    deflate.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        public static byte[] Inflate(byte[] data)
        {
            using (var input = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
