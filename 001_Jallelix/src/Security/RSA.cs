/*
 * Encrypts bytes with an RSA public key using PKCS#1 v1.5 padding. Input too long for one
 * operation is split into chunks, and the encrypted chunks are concatenated.
 */
using System;
using System.Security.Cryptography;

namespace Jallelix.Security
{
    public static class RSA
    {
        public static byte[] Encrypt(PublicKey key, byte[] source)
        {
            using (var provider = new RSACryptoServiceProvider()) {
                provider.ImportParameters(key.Parameters);

                int keySize = provider.KeySize / 8;
                // Gives the largest chunk one operation accepts. For a 1024-bit key, (1024 - 384)
                // / 8 + 37 = 117, which is the 128-byte key size minus 11 bytes of padding.
                int maxLength = ((provider.KeySize - 384) / 8) + 37;

                if (source.Length <= maxLength) {
                    return provider.Encrypt(source, false);
                }

                int blockCount = source.Length / maxLength;

                if ((source.Length % maxLength) > 0) {
                    blockCount++;
                }

                // Each chunk encrypts to exactly keySize bytes. For example, 300 bytes with a
                // 1024-bit key make chunks of 117, 117 and 66 bytes and a 384-byte result.
                byte[] result = new byte[blockCount * keySize];

                byte[] buffer = new byte[maxLength];

                for (int i = 0, j = 0; i < source.Length; i += maxLength, j += keySize) {
                    int length = Math.Min(maxLength, source.Length - i);

                    if (length != buffer.Length) {
                        buffer = new byte[length];
                    }

                    Buffer.BlockCopy(source, i, buffer, 0, length);
                    Buffer.BlockCopy(provider.Encrypt(buffer, false), 0, result, j, keySize);
                }

                return result;
            }
        }
    }
}
