using System.IO;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// A refused request; Message is the text key the client translates and shows.
    /// </summary>
    [Message(1031)]
    public sealed class ErrorMessage : IMessage, IBinarySerializable
    {
        public readonly string Message;

        public ErrorMessage(string message)
        {
            Message = message;
        }

        public ErrorMessage(BinaryReader reader)
        {
            Message = reader.ReadString();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(Message);
        }
    }
}
