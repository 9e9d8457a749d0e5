/*
 * Wraps a host texture and reports its size twice: in texture pixels, and in screen pixels
 * multiplied by the shared PixelScale.
 */
using UnityEngine;

namespace PixelEngine
{
    /// <summary>
    /// A texture from the host. Width and Height are in screen pixels: texture pixels times PixelScale.
    /// </summary>
    public class PixImage
    {
        public PixImage(Texture2D texture)
        {
            Texture = texture;
            // The name is read from the texture once, here.
            Name = texture.name;
        }

        public Texture2D Texture { get; private set; }

        public string Name { get; private set; }

        public int TextureWidth
        {
            get { return Texture.width; }
        }

        public int TextureHeight
        {
            get { return Texture.height; }
        }

        public int Width
        {
            // For example, a 16-pixel-wide texture at PixelScale 3 is 48 wide.
            get { return TextureWidth * PixGame.PixelScale; }
        }

        public int Height
        {
            get { return TextureHeight * PixGame.PixelScale; }
        }

        /// <summary>
        /// Same value as Width.
        /// </summary>
        public int SpriteWidth
        {
            get { return Width; }
        }

        public int SpriteHeight
        {
            get { return Height; }
        }
    }
}
