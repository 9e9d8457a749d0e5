/*
 * A drawable whose size and picture come from a PixAnimation when one is set, and from its plain
 * image otherwise.
 */
namespace PixelEngine
{
    /// <summary>
    /// A drawable that shows its Animation's current frame.
    /// </summary>
    public class PixEntity : PixDrawable
    {
        private PixAnimation animation;

        public PixAnimation Animation
        {
            get { return animation; }
            set
            {
                animation = value;
                // Refreshes the protected height field, since Height now comes from the
                // animation's frame size.
                height = Height;
            }
        }

        public bool SimpleDraw { get; set; }

        public override float Width
        {
            get { return Animation == null ? base.Width : Animation.FrameWidth * Scale; }
        }

        public override float Height
        {
            get { return Animation == null ? base.Height : Animation.FrameHeight * Scale; }
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            // The animation advances after the base update, which refreshes height first.
            Animation?.Update(secondsElapsed);
        }

        public override void Draw()
        {
            if (Animation == null)
            {
                base.Draw();
                return;
            }
            // A mirrored sequence draws flipped; an Image, when set, replaces the sprite sheet but
            // keeps the animation's source rectangle.
            bool flip = Animation.CurrentSequence != null && Animation.CurrentSequence.Mirrored;
            (Scene ?? PixGame.Instance.Scene).DrawImage(Image ?? Animation.SpriteSheetImage, X, Y, Depth,
                Animation.GetSourceRectangle(), DrawColor, Scale, flip);
        }
    }
}
