namespace PixelEngine
{
    /// <summary>
    /// What the whole engine shares: the random numbers, the input and a few switches.
    /// </summary>
    public class PixGameBase
    {
        public static PixRandom Random { get; set; } = new PixRandom();

        public static PixInputManager InputManager { get; } = new PixInputManager();

        public static bool SupportsTouch { get; set; }

        public static bool SuppressDepthSort { get; set; }

        public static string WebsiteURL { get; set; }
    }
}
