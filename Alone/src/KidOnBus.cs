/*
 * Shows a seated child on the bus at twice pixel scale, with six two-frame looping sequences to
 * choose from.
 */
using Microsoft.Xna.Framework;
using PixelEngine;

namespace Alone {
  public class KidOnBus : PixelEngine.PixEntity
  {
    public KidOnBus() {
      Animation = new PixelEngine.PixAnimation("KidsOnBus");
      // The differing third arguments keep children who share frames, such as Kid0 and Kid3, from
      // animating in step.
      Animation.AddSequence("Kid0", new int[] { 4, 5 }, 1.3f, true);
      Animation.AddSequence("Kid1", new int[] { 0, 1 }, 0.6f, true);
      Animation.AddSequence("Kid2", new int[] { 2, 3 }, 1.2f, true);
      Animation.AddSequence("Kid3", new int[] { 4, 5 }, 0.9f, true);
      Animation.AddSequence("Kid4", new int[] { 0, 1 }, 1.8f, true);
      Animation.AddSequence("Kid5", new int[] { 2, 5 }, 1.5f, true);

      Scale = PixelEngine.PixGame.PixelScale * 2;
    }
  }
}
