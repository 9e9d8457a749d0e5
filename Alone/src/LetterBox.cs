/*
 * A UI element that paints black bars over the parts of the screen outside a given visible
 * rectangle. SetVisibleArea works out up to four bar rectangles from the screen size and records
 * which ones exist. DrawContents then fills each recorded bar with the single white pixel image
 * tinted black.
 */
using Microsoft.Xna.Framework;
using PixelEngine;
using Rectangle = Microsoft.Xna.Framework.Rectangle;

namespace Alone
{
    public class LetterBox : UIElement
    {
        private Rectangle visibleArea;

        bool haveLeft = false, haveRight = false, haveTop = false, haveBottom = false;

        Rectangle leftRectangle, rightRectangle, topRectangle, bottomRectangle;

        public void SetVisibleArea(Rectangle visibleArea)
        {
            this.visibleArea = visibleArea;

            // A bar is recorded whenever that edge of the area lies within the screen, even at
            // zero size; for example, X = 0 gives a left bar 0 wide. The flags are only ever set
            // to true here, so a bar recorded by an earlier call stays flagged.
            if (visibleArea.X >= 0)
            {
                haveLeft = true;
                leftRectangle = new Rectangle(0, 0, visibleArea.X, PixGame.Instance.ScreenHeight);
            }
            if (visibleArea.Right <= PixGame.Instance.ScreenWidth)
            {
                haveRight = true;
                // Example: on a 1280-wide screen with an area spanning 160 to 1120, the right bar
                // starts at 1120 and is 160 wide.
                rightRectangle = new Rectangle(visibleArea.Right, 0, PixGame.Instance.ScreenWidth - visibleArea.Right, PixGame.Instance.ScreenHeight);
            }

            if (visibleArea.Top >= 0)
            {
                haveTop = true;
                // The top and bottom bars span the full screen width, so they overlap the side
                // bars at the corners.
                topRectangle = new Rectangle(0, 0, PixGame.Instance.ScreenWidth, visibleArea.Top);
            }
            if (visibleArea.Bottom <= PixGame.Instance.ScreenHeight)
            {
                haveBottom = true;
                bottomRectangle = new Rectangle(0, visibleArea.Bottom, PixGame.Instance.ScreenWidth, PixGame.Instance.ScreenHeight - visibleArea.Bottom);
            }
        }

        protected override void DrawContents()
        {
            if (haveLeft)
            {
                PixGame.Instance.Scene.DrawImageAbsolute(PixGame.Instance.SingleWhitePixelImage, 0, ref leftRectangle, PixColor.Black);
            }
            if (haveRight)
            {
                PixGame.Instance.Scene.DrawImageAbsolute(PixGame.Instance.SingleWhitePixelImage, 0, ref rightRectangle, PixColor.Black);
            }
            if (haveTop)
            {
                PixGame.Instance.Scene.DrawImageAbsolute(PixGame.Instance.SingleWhitePixelImage, 0, ref topRectangle, PixColor.Black);
            }
            if (haveBottom)
            {
                PixGame.Instance.Scene.DrawImageAbsolute(PixGame.Instance.SingleWhitePixelImage, 0, ref bottomRectangle, PixColor.Black);
            }
        }
    }
}
