using System.IO;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// The reply to AchievementUnlockRequest; no field of it is read by this client.
    /// </summary>
    [Message(1004)]
    public sealed class AchievementUnlockResponse : IMessage, IBinarySerializable
    {
        public AchievementUnlockResponse(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
