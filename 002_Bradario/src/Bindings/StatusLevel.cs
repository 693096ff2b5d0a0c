/*
 * Status values split into a 0–3 band and a 100–104 band.
 */
namespace Bindings
{
    public enum StatusLevel
    {
        Idle = 0,
        Busy = 1,
        Waiting = 2,
        Paused = 3,
        Error = 100,
        Warning = 101,
        Timeout = 102,
        Cancelled = 103,
        Closed = 104,
    }
}
