/*
 * Builds the whole house once at construction and then drives each frame of play. The constructor
 * creates the rooms, gives neighbouring rooms open exits, pairs doors and windows so that each
 * leads to the other, and places the player, the brother and the slippers. Update advances the
 * fade. During the credits it then runs only the scene; otherwise it runs the full game state, the
 * particles, the light easing and Mom's one-time move upstairs. ShowCreditInterrupt and
 * ShowGameOver end the credits with centred text, and they share the popup field to tell a first
 * key press from a second.
 */
using System.Collections.Generic;
using PixelEngine;
using AdventureLib;

namespace Alone
{
    /// <summary>
    /// The house and its yards: makes every room once, connects them, places the people, and runs the light, the fade,
    /// Mom's move upstairs and the end of the game.
    /// </summary>
    public class InGame : AdventureGameState
    {
        private ScreenFade fade;
        private Kitchen kitchen;
        private BedroomParents bedroomParents;
        private bool momMoved = false;
        private PixText popup;
        private bool gameOver = false;

        public static new InGame Instance { get; private set; }

        public new AlonePlayer Player { get { return (AlonePlayer)base.Player; } }

        public List<Kitten> Kittens { get; private set; }

        public PixParticleSystem PixelParticleSystem { get; private set; }

        public bool InCredits { get; set; }

        /// <summary>How dark the fade is: 0 clear, 1 black.</summary>
        public float FadeLevel { get { return 1 - fade.CurrentValue; } }

        public InGame()
        {
            // The static Instance holds the most recently built state; Bed, Trapdoor and the other
            // classes reach rooms, the player and the kittens through it.
            Instance = this;
            int scale = PixGame.PixelScale;

            Kittens = new List<Kitten>();
            PixelParticleSystem = new PixParticleSystem(PixGame.Instance.SingleWhitePixelImage, scale, scale, 100);
            fade = new ScreenFade(PixColor.Black, 1);
            base.Player = new AlonePlayer();

            FrontStreet frontStreet = new FrontStreet();
            FrontYard frontYard = new FrontYard();
            LivingRoom livingRoom = new LivingRoom();
            kitchen = new Kitchen();
            DiningRoom diningRoom = new DiningRoom();
            BackRoomFront backRoomFront = new BackRoomFront();
            new BackerYardFront();
            Bedroom bedroom = new Bedroom();
            Hallway hallway = new Hallway();
            bedroomParents = new BedroomParents();
            new AtticLeft();
            new AtticRight();
            LaundryRoom laundryRoom = new LaundryRoom();
            BackRoomBasement backRoomBasement = new BackRoomBasement();
            BedroomBrother bedroomBrother = new BedroomBrother();
            WallOutsideBack wallOutsideBack = new WallOutsideBack();
            Porch porch = new Porch();
            new Garage();
            new Backyard();
            new BackRoomBack();

            // Rooms are listed left to right, and each neighbouring pair gets an open passage, so
            // these five rooms get four passages.
            OpenBetween(frontYard, livingRoom, kitchen, diningRoom, backRoomFront);
            OpenBetween(bedroom, hallway, bedroomParents);
            OpenBetween(laundryRoom, backRoomBasement);

            // Each door is placed in game pixels on its room's back floor and then paired in both
            // directions.
            Connect(PlaceDoor(livingRoom, new StairsUp(), 120), PlaceDoor(bedroom, new StairsDown(), 120));
            Connect(PlaceDoor(backRoomFront, new StairsDown(), 10), backRoomBasement.StairsUp);
            Connect(PlaceDoor(hallway, new Door("Door") { ActionString = "Go Through Door" }, 40),
                PlaceDoor(bedroomBrother, new Door("Door") { ActionString = "Go Through Door" }, 130));
            Connect(FindObject<InsideWindow>(livingRoom), FindObject<OutsideWindow>(porch));
            Connect(bedroomParents.Window, wallOutsideBack.Window);

            frontStreet.AddObject(Player, frontStreet.StartMoveX - frontStreet.StartX, frontStreet.FloorMid);
            bedroomBrother.AddObject(new Brother(), 60 * scale, bedroomBrother.FloorMid);
            bedroom.AddObject(new Slippers(), 100 * scale, bedroom.FloorMid);
        }

        private static void OpenBetween(params Room[] rooms)
        {
            // For n rooms the loop runs n − 1 times, so one room or none opens nothing.
            for (int index = 0; index + 1 < rooms.Length; ++index)
            {
                rooms[index].AddRightExit();
                rooms[index + 1].AddLeftExit();
            }
        }

        private static Door PlaceDoor(Room room, Door door, int x)
        {
            // x is in game pixels and is scaled here, so 120 becomes 120 × PixelScale.
            room.AddObject(door, x * PixGame.PixelScale, room.FloorBack);
            return door;
        }

        private static void Connect(Door one, Door other)
        {
            // Setting both targets lets the player travel either way through the pair.
            one.TargetDoor = other;
            other.TargetDoor = one;
        }

        /// <summary>The first object of that type in the room.</summary>
        public static T FindObject<T>(Room room) where T : RoomObject
        {
            // A scene can hold the objects of several rooms, so the Room check limits the result
            // to this room; if nothing matches, the result is null.
            foreach (PixObject obj in room.Scene.Objects)
            {
                if (obj is T && ((T)obj).Room == room) return (T)obj;
            }
            return null;
        }

        public void FadeIn(float seconds)
        {
            fade.FadeIn(seconds);
        }

        public void FadeOut(float seconds)
        {
            fade.FadeOut(seconds);
        }

        public override void Update(float secondsElapsed)
        {
            // The fade updates even during the credits, so a fade started before them still
            // finishes.
            fade.Update(secondsElapsed);
            if (InCredits)
            {
                // During the credits the action context is cleared and only the scene updates;
                // base game logic, particles and light easing are skipped.
                SetActionContext(null, null);
                Scene.Update(secondsElapsed);
                return;
            }

            base.Update(secondsElapsed);
            PixelParticleSystem.Update(secondsElapsed);
            // Each frame moves the light 1% of the remaining way to the desired level, so it eases
            // in rather than jumping, at a rate tied to the frame rate.
            AloneRoom.OverallLightLevel = PixUtil.Lerp(AloneRoom.OverallLightLevel, AloneRoom.DesiredLightLevel, 0.01f);

            // Once distracted, Mom goes up to meditate as soon as the player is out of the kitchen.
            if (!momMoved && Mom.Instance.Distracted && Player.Room != kitchen)
            {
                // momMoved makes this happen once. Mom leaves the kitchen, a meditating Mom is
                // placed 95 game pixels into the parents' bedroom, and the phone is docked.
                momMoved = true;
                kitchen.RemoveObject(kitchen.Mom);
                bedroomParents.AddObject(new MomMeditating(), 95 * PixGame.PixelScale, bedroomParents.FloorMid);
                PhoneDock.Instance.Dock();
            }
        }

        public override void Draw()
        {
            base.Draw();
            PixelParticleSystem.Draw();
            fade.Draw();
        }

        public void ShowGameOver()
        {
            // ToArray copies the objects so they can be removed during the loop; the credits and
            // any skip pop-up are cleared before Game Over is shown.
            foreach (PixObject obj in Scene.Objects.ToArray())
            {
                if (obj is ScrollingCredits || obj == popup) Scene.RemoveObject(obj);
            }
            PixGame.Instance.AddObject(CenteredText("Game Over"));
            // After this, further credit interrupts do nothing.
            gameOver = true;
        }

        /// <summary>
        /// Escape or Return during the credits: without pop-up dialogs the credits end at once; with them a pop-up asks
        /// first, and a second press ends them.
        /// </summary>
        public void ShowCreditInterrupt()
        {
            if (!InCredits || gameOver) return;

            // On the first press popup is not in the scene, so the pop-up is shown; a second press
            // while it is still shown ends the credits.
            if (!PixGame.Instance.PopupDialogs || Scene.Objects.Contains(popup))
            {
                ShowGameOver();
                return;
            }
            popup = CenteredText("Skip the credits?\nPress again to skip.");
            PixGame.Instance.AddObject(popup);
        }

        private static PixText CenteredText(string text)
        {
            PixText pixText = new PixText() { Text = text, Depth = 0 };
            // Centres the text by its own size: a text 100 wide on a 640-wide screen starts at x
            // 270.
            pixText.X = (PixGame.Instance.ScreenWidth - pixText.Width) / 2;
            pixText.Y = (PixGame.Instance.ScreenHeight - pixText.Height) / 2;
            return pixText;
        }
    }
}
