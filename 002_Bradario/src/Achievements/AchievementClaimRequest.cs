using System.IO;
using Jallelix;

namespace Achievements
{
    /// <summary>
    /// Claims an achievement's reward from the server; no field of it is read by this client.
    /// </summary>
    [Message(1013)]
    public sealed class AchievementClaimRequest : IMessage, IBinarySerializable
    {
        public AchievementClaimRequest(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
