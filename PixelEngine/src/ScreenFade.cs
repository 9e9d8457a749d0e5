/*
 * Moves CurrentValue toward a target at a constant rate per second. While the value is below 1, it
 * stretches one white pixel over the whole screen, tinted with the colour at alpha 1 −
 * CurrentValue. FadeIn and FadeOut set the target to 1 or 0 and a rate at which the full 0–1 range
 * takes the given seconds.
 */
using Microsoft.Xna.Framework;

namespace PixelEngine
{
    /// <summary>
    /// Covers the screen with a colour. CurrentValue is how much of the picture shows:
    /// 0 = all colour, 1 = clear.
    /// </summary>
    public class ScreenFade : PixObject
    {
        private PixColor color;
        private float target;
        private float speed;

        public ScreenFade(PixColor color, float startValue)
        {
            this.color = color;
            CurrentValue = target = startValue;
        }

        public float CurrentValue { get; private set; }

        public void FadeIn(float seconds)
        {
            FadeTo(1, seconds);
        }

        public void FadeOut(float seconds)
        {
            FadeTo(0, seconds);
        }

        public override void Update(float secondsElapsed)
        {
            float step = speed * secondsElapsed;
            // Min and Max stop at the target, so it never overshoots; at the target the else
            // branch leaves the value unchanged.
            if (CurrentValue < target)
            {
                CurrentValue = System.Math.Min(target, CurrentValue + step);
            }
            else
            {
                CurrentValue = System.Math.Max(target, CurrentValue - step);
            }
        }

        public override void Draw()
        {
            if (CurrentValue < 1)
            {
                PixGame game = PixGame.Instance;
                Rectangle screen = new Rectangle(0, 0, game.ScreenWidth, game.ScreenHeight);
                PixColor cover = color;
                cover.A = 1 - CurrentValue;
                (Scene ?? game.Scene).DrawImageAbsolute(game.SingleWhitePixelImage, 0, ref screen, cover);
            }
        }

        private void FadeTo(float value, float seconds)
        {
            target = value;
            // A zero or negative duration jumps straight to the value and stops movement.
            if (seconds <= 0)
            {
                CurrentValue = value;
                speed = 0;
            }
            else
            {
                // For example, 2 seconds gives 0.5 per second, so a fade from 0.4 to 1 takes 1.2
                // s.
                speed = 1 / seconds;
            }
        }
    }
}
