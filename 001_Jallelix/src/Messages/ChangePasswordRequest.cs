using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// Asks to change the account's password; no field of it is read by this client.
    /// </summary>
    [Message(13)]
    public sealed class ChangePasswordRequest : IBinarySerializable, IMessage
    {
        public ChangePasswordRequest(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
