/*
 * A single member, Standard, equal to zero and so the default.
 */
namespace Bindings
{
    public enum DefaultKind
    {
        Standard = 0,
    }
}
