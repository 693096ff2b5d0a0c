/*
 * Contract for loading Live2D bytes, text and models by path, applying a named motion, and
 * releasing a path.
 */
using live2d;

namespace Collections
{
    public interface ILive2DAssetLoader
    {
        byte[] LoadBytes(string path);

        string LoadText(string path);

        ALive2DModel LoadModel(string path);

        void ApplyMotion(ALive2DModel model, int index, string name);

        void Release(string path);
    }
}
