// Stand-in for the LZ4 codec the packet encoder calls: the two calls it makes, handed on to the
// K4os.Compression.LZ4 package, which does the compressing.
using System;
using K4os.Compression.LZ4;

namespace LZ4s
{
    public static class LZ4Codec
    {
        /// <summary>Compresses with the high-compression encoder; returns the compressed length.</summary>
        public static int Encode32HC(byte[] input, int inputOffset, int inputLength, byte[] output, int outputOffset, int outputLength)
        {
            return K4os.Compression.LZ4.LZ4Codec.Encode(input, inputOffset, inputLength, output, outputOffset, outputLength, LZ4Level.L09_HC);
        }

        /// <summary>Decompresses; with knownOutputLength the output must be filled exactly, or it throws.</summary>
        public static int Decode32(byte[] input, int inputOffset, int inputLength, byte[] output, int outputOffset, int outputLength, bool knownOutputLength)
        {
            int length = K4os.Compression.LZ4.LZ4Codec.Decode(input, inputOffset, inputLength, output, outputOffset, outputLength);
            if (length < 0 || (knownOutputLength && length != outputLength))
            {
                throw new ArgumentException("LZ4 block is corrupt");
            }
            return length;
        }
    }
}
