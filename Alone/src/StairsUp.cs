/*
 * A door shown as an upward staircase that plays the ladder sound.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class StairsUp : Door
    {
        public StairsUp()
            : base("StairsUp")
        {
            ActionString = "Go Upstairs";
            DoorSound = "Ladder";
        }
    }
}
