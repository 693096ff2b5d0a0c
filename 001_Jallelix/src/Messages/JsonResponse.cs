using System.IO;

namespace Jallelix.Messages
{
    /// <summary>
    /// The reply to JsonRequest; no field of it is read by this client.
    /// </summary>
    [Message(20)]
    public sealed class JsonResponse : IBinarySerializable, IMessage
    {
        public JsonResponse(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
