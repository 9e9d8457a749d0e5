using PixelEngine;
using AdventureLib;
using Microsoft.Xna.Framework;

namespace Alone
{
    /// <summary>
    /// The garage's big door; while it is open the way between the garage and the backyard is open.
    /// </summary>
    public class GarageDoor : RoomObject
    {
        public bool Open { get; private set; }

        public GarageDoor()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("GarageDoor"));
            Animation.AddSequence("Closed", new int[] { 0 });
            Animation.AddSequence("Open", new int[] { 1 });
        }

        public void Toggle()
        {
            Open = !Open;
            Animation.PlaySequence(Open ? "Open" : "Closed");
        }
    }

    /// <summary>
    /// The hatch in the attic floor above the hallway. Once open, a player who climbs the hallway ladder under it up
    /// into the attic is in the attic, and one who climbs back down below it is in the hallway again.
    /// </summary>
    public class Trapdoor : RoomObject
    {
        public static Trapdoor Instance { get; private set; }

        public Trapdoor()
        {
            Instance = this;
            Animation = new PixAnimation(PixGame.Instance.GetImage("Trapdoor"));
            Animation.AddSequence("Closed", new int[] { 0 });
            Animation.AddSequence("Open", new int[] { 1 });
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            if (Animation.CurrentSequence.Name != "Open") return;

            AlonePlayer player = InGame.Instance.Player;
            Rectangle box = player.BoundingBox;
            if (box.Right < X || box.Left > BoundingBox.Right) return;

            if (player.Room is Hallway && box.Bottom < Room.EndY)
            {
                player.Room = Room;
            }
            else if (player.Room == Room && box.Bottom > BoundingBox.Bottom)
            {
                player.Room = InGame.Instance.GetRoom("Hallway");
            }
        }
    }
}
