/*
 * Defines the base room types. AloneRoom turns a per-room LightLevel into a grey light colour and
 * tints the sky background by the shared static OverallLightLevel. InsideRoom keeps the default
 * full light, while OutsideRoom reports OverallLightLevel as its own light. The int constructors
 * convert grid cells into world positions by multiplying by RoomWidth and RoomHeight, then call
 * the float constructors.
 */
using PixelEngine;
using AdventureLib;
using XnaInput = Microsoft.Xna.Framework.Input;

namespace Alone
{
    public class AloneRoom : Room
    {
        /// <summary>
        /// Static, so one value is shared by every room. The background and every OutsideRoom read
        /// it.
        /// </summary>
        public static float OverallLightLevel = 1;
        public static float DesiredLightLevel = 1;
        public virtual float LightLevel { get { return 1; } }
        /// <summary>
        /// All three channels are equal, so the tint is grey. A LightLevel of 0.8 gives 0.8 on each
        /// channel.
        /// </summary>
        public override PixColor LightColor { get { return new PixColor(LightLevel, LightLevel, LightLevel); } }

        public override PixColor BackgroundColor {
            get {
                // The sky colour is multiplied channel by channel by the overall level. A level of
                // 1 leaves it unchanged and a level of 0 turns it black.
                return new PixColor(35, 127, 173) * new PixColor(OverallLightLevel, OverallLightLevel, OverallLightLevel);
            }
        }


        /// <summary>
        /// Grid cell (2, 0) becomes world position (2 * RoomWidth, 0) through the float
        /// constructor.
        /// </summary>
        public AloneRoom(string zone, int startX, int startY, string backdropName):this(zone, startX * RoomWidth, startY * RoomHeight, backdropName) {}

        public AloneRoom(string zone, float startX, float startY, string backdropName): base(zone, startX, startY, backdropName)
        {
        }

        public void TurnOffLights(){}

        public override void Start()
        {
            base.Start();
        }

        public override void Update (float secondsElapsed)
        {
            base.Update (secondsElapsed);
        }
    }

    public class InsideRoom : AloneRoom
    {
        public InsideRoom(string zone, float startX, float startY, string backdropName): base(zone, startX, startY, backdropName) {}
        public InsideRoom(string zone, int startX, int startY, string backdropName): base(zone, startX, startY, backdropName) {}
    }

    public class OutsideRoom : AloneRoom
    {
        public override float LightLevel {
            get {
                return AloneRoom.OverallLightLevel;
            }
        }

        public OutsideRoom(string zone, float startX, float startY, string backdropName): base(zone, startX, startY, backdropName) {}
        public OutsideRoom(string zone, int startX, int startY, string backdropName): base(zone, startX, startY, backdropName) {}
    }
}
