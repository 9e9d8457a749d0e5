/*
 * Sizes and draws multi-line text with fixed-size characters: width comes from the longest line
 * and height from the line count, each scaled by PixelScale.
 */
using System;

namespace PixelEngine
{
    /// <summary>
    /// A text in the scene; a character is 6 x 8 game pixels.
    /// </summary>
    public class PixText : PixDrawable
    {
        public string Text { get; set; }

        public override float Width
        {
            get { return MeasureWidth(Text); }
        }

        public override float Height
        {
            get { return MeasureHeight(Text); }
        }

        public static float MeasureWidth(string text)
        {
            int longest = 0;
            foreach (string line in Lines(text))
            {
                longest = Math.Max(longest, line.Length);
            }
            // For example, "AB\nCDE" at PixelScale 2 is 3 × 6 × 2 = 36 wide and 2 × 8 × 2 = 32
            // high.
            return longest * 6 * PixGame.PixelScale;
        }

        public static float MeasureHeight(string text)
        {
            return Lines(text).Length * 8 * PixGame.PixelScale;
        }

        public override void Draw()
        {
            (Scene ?? PixGame.Instance.Scene).DrawText(Text, X, Y, Depth, Color);
        }

        private static string[] Lines(string text)
        {
            // Null or empty text has no lines and measures 0 by 0.
            return string.IsNullOrEmpty(text) ? new string[0] : text.Split('\n');
        }
    }
}
