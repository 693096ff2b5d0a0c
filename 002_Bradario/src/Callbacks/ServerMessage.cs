/*
 * Base for messages that carry a MessageHeader, built either from a given header or by reading one
 * from a binary stream; Write emits that header. ExtractPayload returns the header of the first
 * ServerMessage in an array, or null if there is none.
 */
using System.IO;
using Jallelix;
using MoonSharp.Interpreter;

namespace Callbacks
{
    public abstract class ServerMessage : Jallelix.IMessage, Jallelix.IBinarySerializable
    {
        public readonly MessageHeader Payload;

        protected ServerMessage(MessageHeader payload)
        {
            Payload = payload;
        }

        protected ServerMessage(BinaryReader reader)
        {
            Payload = new MessageHeader(reader);
        }

        public virtual void Write(BinaryWriter writer)
        {
            Payload.Write(writer);
        }

        public static MessageHeader ExtractPayload(Jallelix.IMessage[] messages)
        {
            foreach (var message in messages)
                if (message is ServerMessage serverMessage)
                    return serverMessage.Payload;
            return null;
        }
    }
}
