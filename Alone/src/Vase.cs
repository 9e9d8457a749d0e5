/*
 * A vase item that starts empty. Full is true only while the current animation frame is 1, the
 * "Full" sequence, so switching the sequence elsewhere fills or empties it.
 */
using Microsoft.Xna.Framework;
using AdventureLib;
using PixelEngine;

namespace Alone
{
    public class Vase : InventoryItem
    {
        public bool Full { get { return Animation.CurrentSequence.Frames[Animation.CurrentFrame] == 1; } }

        public Vase()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("Vase"));
            Animation.AddSequence("Empty", new int[] { 0 });
            Animation.AddSequence("Full", new int[] { 1 });
            Name = "Vase";
            Animation.PlaySequence("Empty");
        }
    }
}
