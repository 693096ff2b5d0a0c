using System.IO;
using Jallelix;
using MoonSharp.Interpreter;

namespace Callbacks
{
    /// <summary>
    /// The payload is either given directly or read with the same codec that Write uses, so both
    /// sides stay in step.
    /// </summary>
    public abstract class ServerMessage : Jallelix.IMessage, Jallelix.IBinarySerializable
    {
        public readonly MessageHeader Payload;

        protected ServerMessage(MessageHeader api)
        {
            Payload = api;
        }

        protected ServerMessage(BinaryReader reader)
        {
            Payload = new MessageHeader(reader);
        }

        public virtual void Write(BinaryWriter writer)
        {
            Payload.Write(writer);
        }

        /// <summary>
        /// Returns the payload of the first ServerMessage in the array, or null if there is none or
        /// the array is empty.
        /// </summary>
        public static MessageHeader ExtractPayload(Jallelix.IMessage[] t)
        {
            foreach (var o in t)
                if (o is ServerMessage m)
                    return m.Payload;
            return null;
        }
    }
}
