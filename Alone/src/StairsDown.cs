/*
 * A door shown as a downward staircase that plays the ladder sound.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class StairsDown : Door
    {
        public StairsDown()
            : base("StairsDown")
        {
            ActionString = "Go Downstairs";
            DoorSound = "Ladder";
        }
    }
}
