/*
 * A fridge container with a closed frame and an open frame; items inside are drawn at a fixed
 * offset scaled by the pixel scale.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class Fridge : OpenableContainer
    {
        public Fridge()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("Fridge"), 15 * PixGame.PixelScale, 18 * PixGame.PixelScale);
            Animation.AddSequence("Closed", new int[] { 0 });
            Animation.AddSequence("Open", new int[] { 1 });
            ItemXOffset = 2 * PixGame.PixelScale;
            ItemYOffset = 10 * PixGame.PixelScale;
            Name = "Fridge";
        }
    }
}
