using System.IO;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// The reply to AchievementQueryRequest; no field of it is read by this client.
    /// </summary>
    [Message(1002)]
    public sealed class AchievementQueryResponse : IMessage, IBinarySerializable
    {
        public AchievementQueryResponse(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
