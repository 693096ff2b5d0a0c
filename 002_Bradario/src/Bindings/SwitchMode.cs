/*
 * Five switch modes numbered 0 to 4; Off is the default.
 */
namespace Bindings
{
    public enum SwitchMode
    {
        Off = 0,
        On = 1,
        Auto = 2,
        Manual = 3,
        Forced = 4,
    }
}
