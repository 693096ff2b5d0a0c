using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// The reply to GetCredentialsRequest; no field of it is read by this client.
    /// </summary>
    [Message(16)]
    public sealed class GetCredentialsResponse : IBinarySerializable, IMessage
    {
        public GetCredentialsResponse(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
