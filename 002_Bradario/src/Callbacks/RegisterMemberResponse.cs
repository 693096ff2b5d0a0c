using System.IO;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// The member id the server gave a player whose request header had none.
    /// </summary>
    [Message(1030)]
    public sealed class RegisterMemberResponse : IMessage, IBinarySerializable
    {
        public readonly int MemberId;

        public RegisterMemberResponse(int memberId)
        {
            MemberId = memberId;
        }

        public RegisterMemberResponse(BinaryReader reader)
        {
            MemberId = reader.ReadInt32();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(MemberId);
        }
    }
}
