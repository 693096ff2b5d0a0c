/*
 * Contract for objects that serialize themselves into a caller-supplied BinaryWriter.
 */
using System.IO;

namespace Collections
{
    public interface IBinaryWritable
    {
        void WriteTo(BinaryWriter writer);
    }
}
