/*
 * Attic rooms share a fixed 0.8 light level, a camera raised by 20 scaled pixels, and floor bands
 * one scaled pixel apart. AtticRight adds a darkness overlay that reaches over the space to its
 * left, and a trapdoor. SwitchLight sets both the overlay's colour and the lit flag, and lit
 * decides whether the left exit and objects on the left exist. While the room is dark, a player
 * standing near its left edge keeps saying the line about it being too scary.
 */
using PixelEngine;
using AdventureLib;
using XnaInput = Microsoft.Xna.Framework.Input;

namespace Alone
{
    public class AtticRoom : AloneRoom
    {
        public override float LightLevel {
            get {
                return 0.8f;
            }
        }

        public AtticRoom(string zone, float startX, float startY, string backdropName) : base(zone, startX, startY, backdropName)
        {
            CameraYOffset = PixGame.PixelScale * 20;

            this.FloorFrontOffset = 0;
            this.FloorMidOffset = PixGame.PixelScale;
            this.FloorBackOffset = PixGame.PixelScale * 2;
        }
    }

    public class AtticRight : AtticRoom
    {
        Trapdoor trapdoor;
        SimpleObject darkImage;
        bool lit;

        /// <summary>
        /// The left exit and objects on the left exist only while lit, so the player cannot leave
        /// leftward in the dark.
        /// </summary>
        public override bool HasLeftExit  { get { return lit; } }
        public override bool HasObjectLeft(float y) { return lit; }

        /// <summary>
        /// Placed one room-width right of the origin and 77 scaled pixels above it, in the
        /// HouseFront zone.
        /// </summary>
        public AtticRight() : base("HouseFront", RoomWidth, -77 * PixGame.PixelScale, "RoofRight")
        {
            AddLeftExit();

            // Movement stops 9 scaled pixels short of the room's right end.
            EndMoveX = EndX - PixGame.PixelScale * 9;

            darkImage = new SimpleObject("AtticDarkness");
            darkImage.Scale = PixGame.PixelScale;
            // The overlay starts one room-width left of this room, so it covers the neighbouring
            // space.
            darkImage.X = StartX - RoomWidth;
            darkImage.Y = EndY - darkImage.Height;
            darkImage.Depth = 0.05f;
            AddObject(darkImage);

            EndTable table = new EndTable();
            AddObject(table, PixGame.PixelScale * 5, FloorMid);
            table.AddItem(new Screwdriver(), true);

            trapdoor = new Trapdoor();
            trapdoor.X = StartX + PixGame.PixelScale * 106;
            trapdoor.Y = EndY - trapdoor.Height + PixGame.PixelScale * 2;
            AddObject(trapdoor);
        }

        public void SwitchLight(bool on)
        {
            if (on)
            {
                // Alpha 0 hides the overlay, and opaque white shows the darkness image in its own
                // colours.
                darkImage.Color = new PixColor(0, 0, 0, 0);
                lit = true;
            }
            else
            {
                darkImage.Color = new PixColor(255, 255, 255, 255);
                lit = false;
            }
        }

        public void OpenTrapdoor()
        {
            trapdoor.Animation.PlaySequence("Open");
            // Only the overlay image changes here. The lit flag and overlay colour stay as they
            // were.
            darkImage.Image = PixGame.Instance.GetImage("AtticDarknessOpen");
        }

        public override void Update (float secondsElapsed)
        {
            base.Update (secondsElapsed);

            // The warning fires within 4 scaled pixels of the left edge and is called on every
            // frame that the condition holds.
            if (!lit && InGame.Instance.Player.Room == this && InGame.Instance.Player.X < StartX + PixGame.PixelScale * 4)
            {
                InGame.Instance.Player.SayText("Dark...\nToo scary!", 1);
            }
        }

        public override bool HasObjectLeft ()
        {
            return lit;
        }
    }
}
