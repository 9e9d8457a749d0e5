/*
 * Draws the name of an input as text, placed at an edge or the centre of the screen by two
 * alignment enums. Each draw first checks the Shown flags, then measures the text and uses its
 * size to place it.
 */
namespace PixelEngine
{
    public enum EHorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    public enum EVerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// An on-screen button for an input, shown only where touch is supported and menu buttons are
    /// allowed. There are no touches here, so it never presses its input.
    /// </summary>
    public class TouchButton : UIElement
    {
        public TouchButton(string input)
        {
            Input = input;
        }

        public string Input { get; private set; }

        public EHorizontalAlignment HorizontalAlignment { get; set; }

        public EVerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// Read again on every draw, so changing either flag shows or hides the button from the
        /// next frame on.
        /// </summary>
        private bool Shown
        {
            get { return PixGameBase.SupportsTouch && PixGame.Instance.AllowMenuButtons; }
        }

        protected override void DrawContents()
        {
            if (!Shown)
            {
                return;
            }
            PixGame game = PixGame.Instance;
            float width = PixText.MeasureWidth(Input);
            float height = PixText.MeasureHeight(Input);
            // With ScreenWidth 320 and a text 40 wide, Left gives x 0, Center 140 and Right 280,
            // so the text's right edge meets the screen edge.
            float x = HorizontalAlignment == EHorizontalAlignment.Left ? 0
                : HorizontalAlignment == EHorizontalAlignment.Center ? (game.ScreenWidth - width) / 2
                : game.ScreenWidth - width;
            // Chosen the same way as x, from ScreenHeight and the measured text height.
            float y = VerticalAlignment == EVerticalAlignment.Top ? 0
                : VerticalAlignment == EVerticalAlignment.Center ? (game.ScreenHeight - height) / 2
                : game.ScreenHeight - height;
            game.Scene.DrawTextAbsolute(Input, x, y, 0, PixColor.White);
        }
    }
}
