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
                height = Height;
            }
        }

        public bool SimpleDraw { get; set; }

        /// <summary>
        /// The tint the entity is drawn with; subclasses may darken it.
        /// </summary>
        protected virtual PixColor DrawColor
        {
            get { return Color; }
        }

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
            Animation?.Update(secondsElapsed);
        }

        public override void Draw()
        {
            PixScene scene = Scene ?? PixGame.Instance.Scene;
            if (Animation != null)
            {
                bool flip = Animation.CurrentSequence != null && Animation.CurrentSequence.Mirrored;
                scene.DrawImage(Image ?? Animation.SpriteSheetImage, X, Y, Depth, Animation.GetSourceRectangle(), DrawColor, Scale, flip);
            }
            else if (Image != null)
            {
                scene.DrawImage(Image, X, Y, Depth, null, DrawColor, Scale, false);
            }
        }
    }
}
