/*
 * Eight change kinds numbered 0 to 7, with Created as default.
 */
namespace Bindings
{
    public enum EventKind
    {
        Created = 0,
        Updated = 1,
        Deleted = 2,
        Restored = 3,
        Moved = 4,
        Renamed = 5,
        Shared = 6,
        Archived = 7,
    }
}
