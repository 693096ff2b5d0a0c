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
        public readonly MessagePayload Payload;

        protected ServerMessage(MessagePayload api)
        {
            Payload = api;
        }

        protected ServerMessage(BinaryReader reader)
        {
            Payload = MessagePayloadCodec.Read(reader);
        }

        public virtual void Write(BinaryWriter writer)
        {
            MessagePayloadCodec.Write(writer, Payload);
        }

        /// <summary>
        /// Returns the payload of the first ServerMessage in the array, or null if there is none or
        /// the array is empty.
        /// </summary>
        public static MessagePayload ExtractPayload(Jallelix.IMessage[] t)
        {
            foreach (var o in t)
                if (o is ServerMessage m)
                    return m.Payload;
            return null;
        }
    }
}
