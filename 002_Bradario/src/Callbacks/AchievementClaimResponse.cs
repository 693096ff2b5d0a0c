using System.IO;
using Jallelix;

namespace Callbacks
{
    /// <summary>
    /// The reply to AchievementClaimRequest; no field of it is read by this client.
    /// </summary>
    [Message(1014)]
    public sealed class AchievementClaimResponse : IMessage, IBinarySerializable
    {
        public AchievementClaimResponse(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
