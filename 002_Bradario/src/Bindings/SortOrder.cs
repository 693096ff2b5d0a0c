/*
 * Five sort choices numbered 0 to 4, with Default equal to zero.
 */
namespace Bindings
{
    public enum SortOrder
    {
        Default = 0,
        Ascending = 1,
        Descending = 2,
        ByName = 3,
        ByDate = 4,
    }
}
