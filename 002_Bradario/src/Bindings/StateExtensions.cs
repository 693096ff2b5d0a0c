/*
 * Splits SwitchMode into two pairs: IsUnset is true for Off and On, and IsFlagged for Auto and
 * Manual.
 */
namespace Bindings
{
    public static class StateExtensions
    {
        public static bool IsUnset(this SwitchMode mode)
        {
            return ((mode == SwitchMode.Off) || (mode == SwitchMode.On));
        }

        public static bool IsFlagged(this SwitchMode mode)
        {
            return ((mode == SwitchMode.Auto) || (mode == SwitchMode.Manual));
        }
    }
}
