/*
 * Ten named int values, numbered 0 through 9, with General as default.
 */
namespace Bindings
{
    public enum Category
    {
        General = 0,
        Special = 1,
        Common = 2,
        Rare = 3,
        Epic = 4,
        Legendary = 5,
        Hidden = 6,
        Visible = 7,
        Locked = 8,
        Unlocked = 9,
    }
}
