/*
 * Shows the girl seated on the bus as a speaker, drawn at twice pixel scale. It offers Sit and
 * StartOpen as single frames and EndOpen as two frames that play once. Its speech is raised seven
 * scaled pixels.
 */
using Microsoft.Xna.Framework;
using PixelEngine;

namespace Alone {
  public class GirlOnBus : AdventureLib.Speaker {

    public GirlOnBus() {
      Animation = new PixelEngine.PixAnimation("GirlOnBus");
      Animation.AddSequence("Sit", new int[] { 0 }, 0, false);
      Animation.AddSequence("StartOpen", new int[] { 1 }, 0, false);
      Animation.AddSequence("EndOpen", new int[] { 2, 3 }, 0.6f, false);

      SpeechYOffset = PixelEngine.PixGame.PixelScale * 7;
      Scale = PixelEngine.PixGame.PixelScale * 2;

      SimpleDraw = true;
    }
  }
}
