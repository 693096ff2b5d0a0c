// Stand-in for a Live2D motion: the motion data is not read; the motion keeps the bytes it was
// loaded from and lasts a fixed time.
namespace live2d
{
    public sealed class Live2DMotion
    {
        /// <summary>Stand-in only: how long every motion plays, in seconds.</summary>
        public const float Duration = 2f;

        /// <summary>Stand-in only: the data the motion was loaded from.</summary>
        public byte[] Data { get; private set; }

        public static Live2DMotion loadMotion(byte[] buf)
        {
            return new Live2DMotion { Data = buf };
        }
    }
}
