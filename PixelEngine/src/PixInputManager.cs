using System.Collections.Generic;

namespace PixelEngine
{
    /// <summary>
    /// Named inputs (Left, Right, Up, Down, Interact, Item, Interrupt), fed once a frame by the host.
    /// </summary>
    public class PixInputManager
    {
        private HashSet<string> down = new HashSet<string>();
        private HashSet<string> pressed = new HashSet<string>();

        /// <summary>
        /// An input is pressed this frame when it is down now and was not down last frame.
        /// </summary>
        public void Update(IEnumerable<string> inputsDown)
        {
            HashSet<string> now = new HashSet<string>(inputsDown);
            pressed.Clear();
            foreach (string input in now)
            {
                if (!down.Contains(input))
                {
                    pressed.Add(input);
                }
            }
            down = now;
        }

        public bool IsDown(string input)
        {
            return down.Contains(input);
        }

        public bool WasClicked(string input)
        {
            return pressed.Contains(input);
        }

        public void ClearPressed()
        {
            pressed.Clear();
        }

        /// <summary>
        /// True when any input was first pressed this frame (there are no touches here).
        /// </summary>
        public bool GetInitialInput(bool keys, bool touches)
        {
            return keys && pressed.Count > 0;
        }
    }
}
