/*
 * Both Assert overloads have empty bodies, so calls do nothing.
 */
namespace Collections
{
    public static class Hooks
    {
        public static void Assert(bool condition)
        {
        }

        public static void Assert(bool condition, string message)
        {
        }
    }
}
