/*
 * Shows a bus wheel with a two-frame "Rotate" sequence that loops. The sequence only starts in
 * AddedToGame, once the entity has been added to the game.
 */
using Microsoft.Xna.Framework;
using PixelEngine;

namespace Alone {
  public class BusTire : PixelEngine.PixEntity
  {
    public BusTire() {
      Animation = new PixelEngine.PixAnimation("BusTire");
      Animation.AddSequence("Rotate", new int[] { 0, 1 }, 7, true);
      Scale = PixelEngine.PixGame.PixelScale;
    }

    public override void AddedToGame()
    {
      base.AddedToGame();

      Animation.PlaySequence("Rotate");
    }
  }
}
