/*
 * The living room, at grid cell (0, 0) in HouseFront, holds a window, the TV, Dad and a painting.
 * Dad and the TV are given references to each other. Each frame the room's light level eases
 * toward a target taken from TV.Instance.LightLevel, so the room's grey light colour follows the
 * TV.
 */
using PixelEngine;
using AdventureLib;
using XnaInput = Microsoft.Xna.Framework.Input;

namespace Alone
{
    public class LivingRoom : InsideRoom
    {
        public TV TV { get; private set; }
        public Dad Dad { get; private set; }

        /// <summary>
        /// Both start at full light, and the constructor sets them to 1.0 again.
        /// </summary>
        private float currentLightLevel = 1.0f;
        private float desiredLightLevel = 1.0f;

        public override float LightLevel {
            get {
                return currentLightLevel;
            }
        }

        public LivingRoom() : base("HouseFront", 0, 0, "LivingRoom") 
        {
            currentLightLevel = 1.0f;
            desiredLightLevel = 1.0f;
            PlayerSayText = "I just want to be quietly alone.\nIs that too much to ask?";
            InsideWindow window = new InsideWindow();
            window.X = StartX + PixGame.PixelScale * 15;
            window.Y = StartY + PixGame.PixelScale * 22;
            AddObject(window);

            TV = new TV();
            TV.X = StartX + PixGame.PixelScale * 35;
            TV.Y = FloorMid - TV.Height;
            AddObject(TV);

            Dad = new Dad();
            Dad.X = StartX + PixGame.PixelScale * 65;
            Dad.Y = FloorMid - Dad.Height;
            // The link is set both ways, once before Dad is added and once after, so each side can
            // reach the other.
            Dad.TV = TV;
            AddObject(Dad);
            TV.Dad = Dad;

            SimpleObject painting = new SimpleObject("PaintingFamily");
            painting.X = StartX + PixGame.PixelScale * 50;
            painting.Y = FloorBack - PixGame.PixelScale * 30;
            AddObject(painting);
        }

        public override void Update (float secondsElapsed)
        {
            base.Update (secondsElapsed);

            // TV light 0 to 1 maps to 0.7 to 1. For example, a TV level of 0.5 gives a target of
            // 0.85.
            desiredLightLevel = 0.7f + TV.Instance.LightLevel * 0.3f;
            // Eases with a fixed factor of 0.1 per call, without using secondsElapsed. Going from
            // 1.0 toward 0.7, the first call gives 0.97.
            currentLightLevel = PixUtil.Lerp(currentLightLevel, desiredLightLevel, 0.1f);
        }
    }
}
