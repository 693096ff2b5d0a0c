using System.IO;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// The reply to ClaimItemRequest: how many of the letters were claimed now, 0 when none was.
    /// </summary>
    [Message(1019)]
    public sealed class ClaimItemResponse : IMessage, IBinarySerializable
    {
        public readonly int Result;

        public ClaimItemResponse(int result)
        {
            Result = result;
        }

        public ClaimItemResponse(BinaryReader reader)
        {
            Result = reader.ReadInt32();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(Result);
        }
    }
}
