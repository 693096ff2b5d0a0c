/*
 * Bundles an id byte, a session token and a list of messages into one serializable unit. It is
 * written as id, then token, then the message array. IMessageExtension serializes and deserializes
 * each array element.
 */
using System.Collections.Generic;
using System.IO;

namespace Jallelix
{
    public sealed class Packet : IBinarySerializable
    {
        public readonly byte Id;
        public readonly Token SessionToken;
        public readonly IMessage[] Messages;

        /// <summary>
        /// Copies the list into a new array, so later changes to the caller's list do not change
        /// the packet; the message objects themselves are shared.
        /// </summary>
        public Packet(byte id, Token sessionToken, IList<IMessage> messages)
        {
            this.Id = id;
            this.SessionToken = sessionToken;
            this.Messages = new IMessage[messages.Count];

            for (int i = 0; i < this.Messages.Length; i++) {
                this.Messages[i] = messages[i];
            }
        }

        public Packet(BinaryReader reader)
        {
            this.Id = reader.ReadByte();
            this.SessionToken = new Token(reader);
            this.Messages = reader.ReadArray<IMessage>(IMessageExtension.Deserialize);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.Id);
            writer.Write(this.SessionToken);
            writer.WriteArray<IMessage>(this.Messages, IMessageExtension.Serialize);
        }
    }
}
