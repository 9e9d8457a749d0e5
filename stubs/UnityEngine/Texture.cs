// A stand-in for Unity, the host program: textures carry a name and a size, no pixels.
namespace UnityEngine
{
    public class Texture
    {
        public string name { get; set; }

        public int width { get; set; }

        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
