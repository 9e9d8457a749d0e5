/*
 * Places every line by elapsed time alone. Line i starts at the bottom edge plus i spacings of 10
 * game pixels, and all lines rise 20 game pixels a second, scaled by PixelScale. Draw centres the
 * block on its widest line and skips lines that are off screen or empty. Update calls FinishAction
 * once, when the last line's bottom passes the top.
 */
using System;

namespace PixelEngine
{
    /// <summary>
    /// Scrolls its lines up from below the screen and calls FinishAction once the last has gone.
    /// </summary>
    public class ScrollingCredits : PixObject
    {
        private float seconds;
        private bool finished;

        public string[] Credits { get; set; }

        public Action FinishAction { get; set; }

        public override void Update(float secondsElapsed)
        {
            seconds += secondsElapsed;
            // With PixelScale 1, a height of 120 and 3 lines: 120 + 2·10 − 20t + 10 ≤ 0 holds from
            // t = 7.5 s.
            if (!finished && LineY(Credits.Length - 1) + LineSpacing <= 0)
            {
                finished = true;
                FinishAction?.Invoke();
            }
        }

        public override void Draw()
        {
            PixGame game = PixGame.Instance;
            float widest = 0;
            foreach (string line in Credits)
            {
                widest = Math.Max(widest, PixText.MeasureWidth(line));
            }
            float x = (game.ScreenWidth - widest) / 2;
            for (int i = 0; i < Credits.Length; i++)
            {
                float y = LineY(i);
                if (y + LineSpacing > 0 && y < game.ScreenHeight && Credits[i].Length > 0)
                {
                    (Scene ?? game.Scene).DrawTextAbsolute(Credits[i], x, y, 0, PixColor.White);
                }
            }
        }

        private static float LineSpacing
        {
            get { return 10 * PixGame.PixelScale; }
        }

        private float LineY(int line)
        {
            return PixGame.Instance.ScreenHeight + line * LineSpacing - seconds * 20 * PixGame.PixelScale;
        }
    }
}
