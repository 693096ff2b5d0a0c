/*
 * Unknown is -1, so default(Tristate) is False, not Unknown.
 */
namespace Bindings
{
    public enum Tristate
    {
        Unknown = -1,
        False = 0,
        True = 1,
        Partial = 2,
    }
}
