using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// The reply to ChangePasswordRequest; no field of it is read by this client.
    /// </summary>
    [Message(14)]
    public sealed class ChangePasswordResponse : IBinarySerializable, IMessage
    {
        public ChangePasswordResponse(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
