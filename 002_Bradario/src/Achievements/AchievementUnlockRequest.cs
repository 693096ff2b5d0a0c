using System.IO;
using Jallelix;

namespace Achievements
{
    /// <summary>
    /// Unlocks an achievement on the server; no field of it is read by this client.
    /// </summary>
    [Message(1003)]
    public sealed class AchievementUnlockRequest : IMessage, IBinarySerializable
    {
        public AchievementUnlockRequest(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
