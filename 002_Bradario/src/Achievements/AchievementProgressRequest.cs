using System.IO;
using Jallelix;

namespace Achievements
{
    /// <summary>
    /// Reports an achievement's progress to the server; no field of it is read by this client.
    /// </summary>
    [Message(1005)]
    public sealed class AchievementProgressRequest : IMessage, IBinarySerializable
    {
        public AchievementProgressRequest(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
