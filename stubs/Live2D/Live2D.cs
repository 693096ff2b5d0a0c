// Stand-in for the Live2D renderer's library start and end: there is no renderer to set up.
namespace live2d
{
    public static class Live2D
    {
        public static void init()
        {
        }

        public static void dispose()
        {
        }
    }
}
