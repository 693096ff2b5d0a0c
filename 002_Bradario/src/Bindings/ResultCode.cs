/*
 * Two outcomes; with implicit numbering Failure is 0 and therefore the default.
 */
namespace Bindings
{
    public enum ResultCode
    {
        Failure,
        Success,
    }
}
