/*
 * A message with type id 2 whose body is zero bytes, so only its id travels.
 */
using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// Carries no payload.
    /// </summary>
    [Message(2)]
    public sealed class EmptyMessage : IBinarySerializable, IMessage
    {
        public EmptyMessage(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
