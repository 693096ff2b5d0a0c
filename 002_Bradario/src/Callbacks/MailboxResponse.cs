/*
 * Holds the player's letters as a MailItem array. The reader constructor rebuilds the array
 * through ReadArray, one MailItem per entry, and Write sends it out through WriteArray in the same
 * order.
 */
using System.IO;
using Bradario.PotionMaker;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// The player's letters, the reply to MailboxRequest.
    /// </summary>
    [Message(1017)]
    public sealed class MailboxResponse : IMessage, IBinarySerializable
    {
        public readonly MailItem[] Items;

        public MailboxResponse(MailItem[] items)
        {
            Items = items;
        }

        public MailboxResponse(BinaryReader reader)
        {
            Items = reader.ReadArray(r => new MailItem(r));
        }

        public void Write(BinaryWriter writer)
        {
            writer.WriteArray(Items, (w, item) => item.Write(w));
        }
    }
}
