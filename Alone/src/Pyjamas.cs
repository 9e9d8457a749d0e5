/*
 * A pyjamas item that starts dirty, dry and with a plural name. Clean reads whether the current
 * animation frame is frame 1, the "Clean" sequence, so whatever switches the sequence also decides
 * cleanliness.
 */
using Microsoft.Xna.Framework;
using AdventureLib;
using PixelEngine;

namespace Alone
{
    public class Pyjamas : InventoryItem
    {
        public bool Wet { get; set; }

        public bool Clean { get { return Animation.CurrentSequence.Frames[Animation.CurrentFrame] == 1; } }

        public Pyjamas()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("Pyjamas"));
            Animation.AddSequence("Dirty", new int[] { 0 });
            Animation.AddSequence("Clean", new int[] { 1 });
            Animation.PlaySequence("Dirty");

            Name = "Dirty Pyjamas";
            IsNamePlural = true;
            Wet = false;
        }
    }
}
