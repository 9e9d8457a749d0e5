// A stand-in for Unity, the host program: the size of the screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1280;

        public static int height { get; set; } = 960;
    }
}
