/*
 * A window seen from outside that draws a lit background image in a layer next to its frame. The
 * background uses the window animation's current frame index, so its open and closed states match
 * the frame sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class OutsideWindow : Window
    {
        private PixImage backgroundImage;

        public OutsideWindow()
        {
            Animation = new PixAnimation("WindowOutside");
            Animation.AddSequence("Closed", new int[] { 0 });
            Animation.AddSequence("Open", new int[] { 1 });

            backgroundImage = PixGame.Instance.GetImage("WindowOutsideLight");
        }

        public override void Draw()
        {
            base.Draw();

            // always draw the window background at full brightness
            Microsoft.Xna.Framework.Rectangle? source = PixAnimation.GetFrameRectangle(backgroundImage, backgroundImage.SpriteWidth, backgroundImage.SpriteHeight, Animation.CurrentSequence.Frames[Animation.CurrentFrame]);
            // The depth is offset by .001 so the background gets its own layer beside the frame
            // sprite, and the plain white tint leaves the image's colours unchanged.
            Scene.DrawImage(backgroundImage, X, Y, Depth - .001f, ref source, PixColor.White);
        }
    }
}
