using System.IO;

namespace Jallelix
{
    /// <summary>
    /// The session token a packet carries; Empty before the server has handed one out.
    /// </summary>
    public sealed class Token : IBinarySerializable
    {
        public static readonly Token Empty = new Token(new byte[0]);

        public readonly byte[] Value;

        public Token(byte[] value)
        {
            this.Value = value;
        }

        public Token(BinaryReader reader)
        {
            this.Value = reader.ReadBytes(reader.Read7BitEncodedInt());
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write7BitEncodedInt(this.Value.Length);
            writer.Write(this.Value);
        }
    }
}
