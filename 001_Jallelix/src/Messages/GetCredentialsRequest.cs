using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// Asks for the credentials linked to the account; no field of it is read by this client.
    /// </summary>
    [Message(15)]
    public sealed class GetCredentialsRequest : IBinarySerializable, IMessage
    {
        public GetCredentialsRequest(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
