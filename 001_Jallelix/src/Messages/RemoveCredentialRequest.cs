/*
 * Request tagged Message(17) that names one authenticator kind, read and written as a single byte.
 */
using System.IO;

namespace Jallelix.Messages
{
    [Message(17)]
    public sealed class RemoveCredentialRequest : IBinarySerializable, IMessage
    {
        public readonly AuthenticatorTypeId Authenticator;

        public RemoveCredentialRequest(BinaryReader reader)
        {
            this.Authenticator = (AuthenticatorTypeId)reader.ReadByte();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)this.Authenticator);
        }
    }
}
