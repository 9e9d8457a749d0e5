namespace PixelEngine
{
    /// <summary>
    /// A colour with components from 0 to 1.
    /// </summary>
    public struct PixColor
    {
        public float R;
        public float G;
        public float B;
        public float A;

        /// <summary>
        /// Components from 0 to 255.
        /// </summary>
        public PixColor(int r, int g, int b)
            : this(r, g, b, 255)
        {
        }

        public PixColor(int r, int g, int b, int a)
        {
            R = r / 255f;
            G = g / 255f;
            B = b / 255f;
            A = a / 255f;
        }

        /// <summary>
        /// Components from 0 to 1, opaque.
        /// </summary>
        public PixColor(float r, float g, float b)
        {
            R = r;
            G = g;
            B = b;
            A = 1;
        }

        public static PixColor White
        {
            get { return new PixColor(1f, 1f, 1f); }
        }

        public static PixColor Black
        {
            get { return new PixColor(0f, 0f, 0f); }
        }

        public static PixColor operator *(PixColor a, PixColor b)
        {
            return new PixColor(a.R * b.R, a.G * b.G, a.B * b.B) { A = a.A * b.A };
        }

        /// <summary>
        /// Scales the red, green and blue, not the alpha.
        /// </summary>
        public static PixColor operator *(PixColor a, float f)
        {
            return new PixColor(a.R * f, a.G * f, a.B * f) { A = a.A };
        }
    }
}
