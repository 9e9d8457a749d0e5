/*
 * Plays a list of text lines one at a time for four seconds each, drawing the current line with an
 * alpha ramp and reporting Finished after the last line.
 */
namespace PixelEngine
{
    /// <summary>
    /// Shows its lines one after the other: each fades in for 1 s, shows for 2 s, fades out for 1 s.
    /// </summary>
    public class FadeCredits : PixObject
    {
        private const float LineSeconds = 4;
        private float seconds;

        public string[] Credits { get; set; }

        public bool Centered { get; set; }

        public bool Finished { get; private set; }

        public override void Update(float secondsElapsed)
        {
            seconds += secondsElapsed;
            // Credits must be set before the first Update; an empty array finishes on the first
            // update.
            if (seconds >= Credits.Length * LineSeconds)
            {
                Finished = true;
            }
        }

        public override void Draw()
        {
            if (Finished)
            {
                return;
            }
            // At 9.5 s, line is 2 and t is 1.5, so alpha is 1; at 11.5 s, t is 3.5 and alpha is
            // 0.5.
            int line = (int)(seconds / LineSeconds);
            float t = seconds - line * LineSeconds;
            float alpha = t < 1 ? t : t < 3 ? 1 : LineSeconds - t;
            // Alpha is 0 at the exact start of each line, so nothing is drawn then.
            if (alpha <= 0)
            {
                return;
            }
            PixGame game = PixGame.Instance;
            string text = Credits[line];
            float x = 0;
            float y = 0;
            if (Centered)
            {
                x = (game.ScreenWidth - PixText.MeasureWidth(text)) / 2;
                y = (game.ScreenHeight - PixText.MeasureHeight(text)) / 2;
            }
            PixColor color = PixColor.White;
            color.A = alpha;
            (Scene ?? game.Scene).DrawTextAbsolute(text, x, y, 0, color);
        }
    }
}
