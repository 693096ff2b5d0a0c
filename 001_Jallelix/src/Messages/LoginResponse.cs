/*
 * Reply to a login, tagged Message(12), that holds a single result code written as one byte.
 */
using System.IO;

namespace Jallelix.Messages
{
    [Message(12)]
    public sealed class LoginResponse : IBinarySerializable, IMessage
    {
        /// <summary>
        /// The enum is backed by int but sent as one byte, so values must stay below 256. Values
        /// follow declaration order from Ok = 0, so reordering members changes the wire values.
        /// </summary>
        public enum ResultCode : int
        {
            Ok,
            CredentialAdded,
            AuthenticationFailed,
            CredentialMismatch,
            DuplicatedName,
            TooShortName,
            TooLongName,
            InvalidName,
            TooShortPassword,
            TooLongPassword,
            InvalidPassword,
            InvalidAccessToken,
            BadRequest,
        }

        public readonly ResultCode Result;

        public LoginResponse(BinaryReader reader)
        {
            this.Result = (ResultCode)reader.ReadByte();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)this.Result);
        }
    }
}
