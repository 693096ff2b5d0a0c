using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// A request with a JSON body; no field of it is read by this client.
    /// </summary>
    [Message(19)]
    public sealed class JsonRequest : IBinarySerializable, IMessage
    {
        public JsonRequest(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
