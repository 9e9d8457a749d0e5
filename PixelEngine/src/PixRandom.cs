using System;

namespace PixelEngine
{
    public class PixRandom
    {
        private Random random = new Random();

        /// <summary>
        /// A float in [0, 1).
        /// </summary>
        public float Next()
        {
            return (float)random.NextDouble();
        }

        /// <summary>
        /// An int in [0, max).
        /// </summary>
        public int Next(int max)
        {
            return random.Next(max);
        }
    }
}
