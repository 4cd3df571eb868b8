// Stand-in for the Unity engine's UnityEngine assembly, written for this project: a texture kept as a pixel
// array in memory (used by the editor noise preview only).
namespace UnityEngine
{
    public class Texture2D : Object
    {
        private readonly int widthValue;
        private readonly int heightValue;
        private readonly Color[] pixels;

        /// <summary>
        /// An empty texture; XML serialization needs this constructor (LodInfo.PlaneTexture).
        /// </summary>
        public Texture2D()
            : this(0, 0)
        {
        }

        public Texture2D(int width, int height)
        {
            this.widthValue = width;
            this.heightValue = height;
            this.pixels = new Color[width * height];
        }

        public int width
        {
            get { return this.widthValue; }
        }

        public int height
        {
            get { return this.heightValue; }
        }

        public void SetPixel(int x, int y, Color color)
        {
            this.pixels[y * this.widthValue + x] = color;
        }

        /// <summary>
        /// Uploads the pixels to the graphics card in the engine; there is none here.
        /// </summary>
        public void Apply()
        {
        }
    }
}
