using System.IO;
using Jallelix;

namespace Achievements
{
    /// <summary>
    /// Asks for the achievements recorded on the server; no field of it is read by this client.
    /// </summary>
    [Message(1001)]
    public sealed class AchievementQueryRequest : IMessage, IBinarySerializable
    {
        public AchievementQueryRequest(BinaryReader reader)
        {
        }

        public void Write(BinaryWriter writer)
        {
        }
    }
}
