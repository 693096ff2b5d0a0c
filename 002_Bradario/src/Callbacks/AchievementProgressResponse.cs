using System.IO;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// The reply to AchievementProgressRequest; no field of it is read by this client.
    /// </summary>
    [Message(1006)]
    public sealed class AchievementProgressResponse : IMessage, IBinarySerializable
    {
        public AchievementProgressResponse(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
