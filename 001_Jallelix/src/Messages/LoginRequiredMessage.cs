/*
 * Message tagged Message(25) with no payload: reading consumes nothing and writing emits no bytes.
 */
using System.IO;

namespace Jallelix.Messages
{
    [Message(25)]
    public sealed class LoginRequiredMessage : IBinarySerializable, IMessage
    {
        public LoginRequiredMessage(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
