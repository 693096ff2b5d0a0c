/*
 * Reply tagged Message(18) with a result code sent as one byte. Codes follow declaration order, so
 * Ok is 0, AlreadyRemoved 1 and BadRequest 2.
 */
using System.IO;

namespace Jallelix.Messages
{
    [Message(18)]
    public sealed class RemoveCredentialResponse : IBinarySerializable, IMessage
    {
        public enum ResultCode : int
        {
            Ok,
            AlreadyRemoved,
            BadRequest,
        }

        public readonly ResultCode Result;

        public RemoveCredentialResponse(BinaryReader reader)
        {
            this.Result = (ResultCode)reader.ReadByte();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)this.Result);
        }
    }
}
