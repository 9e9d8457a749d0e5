// A stand-in for Unity, the host program: the renderer records what is drawn and draws nothing.
namespace UnityEngine
{
    public static class Graphics
    {
        /// <summary>
        /// Stand-in only: the textures drawn since the last Clear().
        /// </summary>
        public static int DrawnCount { get; private set; }

        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder,
            int rightBorder, int topBorder, int bottomBorder, Color color)
        {
            DrawnCount++;
        }

        /// <summary>
        /// Stand-in only: called by the host program each frame.
        /// </summary>
        public static void Clear()
        {
            DrawnCount = 0;
        }
    }
}
