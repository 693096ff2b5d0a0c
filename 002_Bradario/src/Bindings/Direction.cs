/*
 * Four directions numbered 0 to 3; default(Direction) is Up.
 */
namespace Bindings
{
    public enum Direction
    {
        Up = 0,
        Down = 1,
        Left = 2,
        Right = 3,
    }
}
