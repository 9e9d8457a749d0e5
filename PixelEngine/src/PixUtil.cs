/*
 * Linear interpolation: amount 0 gives from, 1 gives to, 0.5 the midpoint.
 */
namespace PixelEngine
{
    public static class PixUtil
    {
        public static float Lerp(float from, float to, float amount)
        {
            return from + (to - from) * amount;
        }
    }
}
