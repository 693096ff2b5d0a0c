using System.IO;

namespace Jallelix
{
    /// <summary>
    /// Types that write themselves to a BinaryWriter; their reading constructor reads the same
    /// fields back in the same order.
    /// </summary>
    public interface IBinarySerializable
    {
        void Write(BinaryWriter writer);
    }
}
