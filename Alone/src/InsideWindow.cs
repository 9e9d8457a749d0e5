/*
 * A window seen from indoors that draws a sky image in a layer next to its frame. The sky uses the
 * same frame index as the window's current animation frame and is dimmed by the room's overall
 * light level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class InsideWindow : Window
    {
        private PixImage backgroundImage;

        public InsideWindow()
        {
            Animation = new PixAnimation("Window");
            Animation.AddSequence("Closed", new int[] { 0 });
            Animation.AddSequence("Open", new int[] { 1 });

            backgroundImage = PixGame.Instance.GetImage("WindowBackgroundSky");
        }

        public override void Draw()
        {
            base.Draw();

            Microsoft.Xna.Framework.Rectangle? source = PixAnimation.GetFrameRectangle(backgroundImage, backgroundImage.SpriteWidth, backgroundImage.SpriteHeight, Animation.CurrentSequence.Frames[Animation.CurrentFrame]);
            // The depth is offset by .001 so the sky gets its own layer beside the frame sprite.
            // Multiplying white by OverallLightLevel scales its brightness with the room, e.g. 0.5
            // gives a half-bright sky.
            Scene.DrawImage(backgroundImage, X, Y, Depth - .001f, ref source, PixColor.White * AloneRoom.OverallLightLevel);
        }
    }
}
