using System.IO;
using Jallelix;

namespace PayloadMessages
{
    /// <summary>
    /// Claims the rewards of the letters with these ids; the reply is a ClaimItemResponse.
    /// </summary>
    [Message(1018)]
    public sealed class ClaimItemRequest : global::Callbacks.ServerMessage
    {
        public readonly uint[] Ids;

        public ClaimItemRequest(global::Callbacks.MessageHeader header, uint[] ids) : base(header)
        {
            Ids = ids;
        }

        public ClaimItemRequest(BinaryReader reader) : base(reader)
        {
            Ids = reader.ReadArray(r => r.ReadUInt32());
        }

        public override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            writer.WriteArray(Ids, (w, id) => w.Write(id));
        }
    }
}
