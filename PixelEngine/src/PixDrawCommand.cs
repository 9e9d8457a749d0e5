using Microsoft.Xna.Framework;

namespace PixelEngine
{
    /// <summary>
    /// One thing a frame drew, in screen coordinates: an image, or a text when Image is null.
    /// </summary>
    public class PixDrawCommand
    {
        public PixImage Image;
        public Rectangle Destination;
        public Rectangle? Source;
        public string Text;
        public PixColor Color;
        public bool Flip;
    }
}
