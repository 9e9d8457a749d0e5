using Microsoft.Xna.Framework;

namespace PixelEngine
{
    /// <summary>
    /// An object with a place, a depth and an image. X, Y is the top-left corner; Y grows downward.
    /// </summary>
    public class PixDrawable : PixObject
    {
        /// <summary>
        /// Kept equal to Height for subclasses that read the field.
        /// </summary>
        protected float height;

        private PixImage image;

        public float X { get; set; }

        public float Y { get; set; }

        /// <summary>
        /// 0 is in front, 1 at the back.
        /// </summary>
        public float Depth { get; set; } = 0.5f;

        public float Scale { get; set; } = 1;

        public PixColor Color { get; set; } = PixColor.White;

        public PixImage Image
        {
            get { return image; }
            set
            {
                image = value;
                height = Height;
            }
        }

        /// <summary>
        /// The tint it is drawn with; subclasses may darken it.
        /// </summary>
        protected virtual PixColor DrawColor
        {
            get { return Color; }
        }

        public virtual float Width
        {
            get { return Image == null ? 0 : Image.TextureWidth * Scale; }
        }

        public virtual float Height
        {
            get { return Image == null ? 0 : Image.TextureHeight * Scale; }
        }

        public float MidX
        {
            get { return X + Width / 2; }
        }

        public float MidY
        {
            get { return Y + Height / 2; }
        }

        public Rectangle BoundingBox
        {
            get { return new Rectangle((int)X, (int)Y, (int)Width, (int)Height); }
        }

        public override void Update(float secondsElapsed)
        {
            height = Height;
            base.Update(secondsElapsed);
        }

        public override void Draw()
        {
            if (Image != null)
            {
                (Scene ?? PixGame.Instance.Scene).DrawImage(Image, X, Y, Depth, null, DrawColor, Scale, false);
            }
        }
    }
}
