/*
 * Holds an RSA public key decoded from a base64 string and keeps that string to return from
 * ToString.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Jallelix.Security
{
    public sealed class PublicKey
    {
        private readonly string source;
        private readonly RSAParameters parameters;

        public PublicKey(string base64)
        {
            using (var stream = new MemoryStream(Convert.FromBase64String(base64), false)) {
                using (var reader = new BinaryReader(stream)) {
                    this.source = base64;
                    this.parameters = new RSAParameters();
                    // Reads the decoded bytes as a fixed 128-byte modulus followed by a 3-byte
                    // exponent. Any extra bytes are ignored, and shorter input yields shorter
                    // arrays.
                    this.parameters.Modulus = reader.ReadBytes(0x80);
                    this.parameters.Exponent = reader.ReadBytes(3);
                }
            }
        }

        public RSAParameters Parameters
        {
            get
            {
                return this.parameters;
            }
        }

        public override string ToString()
        {
            return this.source;
        }
    }
}
