/*
 * A ball of yarn that, while in the game, is placed first in the kittens' shared target list. It
 * is inserted at index 0 when added and removed when taken out of the game.
 */
using System.Collections.Generic;
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class Yarn : InventoryItem
    {
        public Yarn()
            : base("Yarn")
        {
            Name = "Ball of Yarn";
            LookAtString = "It's pink and fuzzy.\nThe kittens love yarn.";
            Depth = .31f;
        }

        public override void AddedToGame()
        {
            base.AddedToGame();
            Kitten.Targets.Insert(0, this);
        }

        public override void RemovedFromGame()
        {
            base.RemovedFromGame();
            Kitten.Targets.Remove(this);
        }
    }
}
