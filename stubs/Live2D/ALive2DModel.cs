// Stand-in for the Live2D renderer's model base class: it loads and draws nothing.
namespace live2d
{
    public abstract class ALive2DModel
    {
    }
}
