// A stand-in for Unity, the host program: text drawing records the text and draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>
        /// Stand-in only: the texts drawn since the last Clear(), in order.
        /// </summary>
        public static List<string> Labels { get; } = new List<string>();

        public static void Label(Rect position, string text)
        {
            Labels.Add(text);
        }

        /// <summary>
        /// Stand-in only: called by the host program each frame.
        /// </summary>
        public static void Clear()
        {
            Labels.Clear();
        }
    }
}
