/*
 * Turns a Packet into a compact byte array and back. Encode serializes the packet and compresses
 * it with the LZ4 high-compression encoder. It prefixes the result with the uncompressed length as
 * a 7-bit encoded int. Decode reads that prefix, bounds-checks it, decompresses into a buffer of
 * exactly that size and parses a Packet from it. The encoder keeps no state between calls.
 */
using System;
using System.IO;
using LZ4s;

namespace Jallelix
{
    public sealed class PacketEncoder
    {
        public PacketEncoder()
        {
        }

        public byte[] Encode(Packet input)
        {
            byte[] output;

            using (MemoryStream stream = new MemoryStream(1024))
            using (BinaryWriter writer = new BinaryWriter(stream)) {
                writer.Write(input);

                int lengthOfInput = (int)stream.Length;

                // Sizes the buffer for the worst case of LZ4 output; for example, 1000 input bytes
                // give 1000 + 3 + 16 = 1019.
                output = new byte[this.CalculateMaximumOutputLength(lengthOfInput)];

                int lengthOfOutput = LZ4Codec.Encode32HC(stream.GetBuffer(),
                                                         0,
                                                         lengthOfInput,
                                                         output,
                                                         0,
                                                         output.Length);

                // Reuses the same stream because the serialized bytes are already compressed into
                // output. Afterwards stream.Position, not stream.Length, marks the real end, since
                // old bytes may remain beyond it.
                stream.Seek(0, SeekOrigin.Begin);
                writer.Write7BitEncodedInt(lengthOfInput);
                writer.Write(output, 0, lengthOfOutput);

                byte[] result = new byte[stream.Position];

                Buffer.BlockCopy(stream.GetBuffer(),
                                 0,
                                 result,
                                 0,
                                 result.Length);

                return result;
            }
        }

        public Packet Decode(byte[] input)
        {
            byte[] constructed = null;

            using (var stream = new MemoryStream(input, false))
            using (var reader = new BinaryReader(stream)) {
                int lengthOfOutput = reader.Read7BitEncodedInt();

                int offset = (int)stream.Position;

                // Rejects a declared length larger than the compressed bytes could expand to,
                // which bounds the allocation below. For example, 10 compressed bytes allow at
                // most 10 * 255 + 16 = 2566.
                if (lengthOfOutput < 0 || lengthOfOutput > this.CalculateMaximumDecodedLength(input.Length - offset)) {
                    throw new InvalidDataException();
                }

                constructed = new byte[lengthOfOutput];

                LZ4Codec.Decode32(input,
                                  offset,
                                  input.Length - offset,
                                  constructed,
                                  0,
                                  constructed.Length,
                                  true);
            }

            using (var stream = new MemoryStream(constructed, false))
            using (var reader = new BinaryReader(stream)) {
                return new Packet(reader);
            }
        }

        private int CalculateMaximumOutputLength(int length)
        {
            return length + (length / 0xff) + 16;
        }

        private long CalculateMaximumDecodedLength(int length)
        {
            // Uses long so that a large length multiplied by 255 cannot overflow int.
            return ((long)length * 0xff) + 16;
        }
    }
}
