// Stand-in for the Live2D renderer's model: it keeps its textures and matrix and draws nothing.
using UnityEngine;

namespace live2d
{
    public sealed class Live2DModelUnity : ALive2DModel
    {
        private Texture2D[] textures = new Texture2D[0];
        private Matrix4x4 matrix;

        /// <summary>The moc data is not read: the stand-in has no model format.</summary>
        public static Live2DModelUnity loadModel(byte[] buf)
        {
            return new Live2DModelUnity();
        }

        public void setTexture(int no, Texture2D texture)
        {
            if (no >= this.textures.Length)
            {
                System.Array.Resize(ref this.textures, no + 1);
            }
            this.textures[no] = texture;
        }

        /// <summary>The canvas width of a model the renderer would read from the moc.</summary>
        public float getCanvasWidth()
        {
            return 1280f;
        }

        public void setMatrix(Matrix4x4 matrix)
        {
            this.matrix = matrix;
        }

        public void update()
        {
        }

        public void draw()
        {
        }
    }
}
