using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// A request that failed: the server could not answer it, or the client could not reach the
    /// server. Carries no payload.
    /// </summary>
    [Message(1)]
    public sealed class FailureMessage : IBinarySerializable, IMessage
    {
        public FailureMessage()
        {
        }

        public FailureMessage(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
