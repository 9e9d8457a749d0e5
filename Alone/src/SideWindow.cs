/*
 * A side window that the first interaction opens and later interactions climb through. Climbing
 * moves the entity across the window's middle and recomputes its room from the new position.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class SideWindow : InteractableEntity
    {
        private bool open;

        public bool Open
        {
            get { return open; }
            set { open = value; }
        }

        public override string ActionString
        {
            get
            {
                return Open ? "Climb Through Window" : "Open Window";
            }
        }

        public SideWindow()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("SideWindow"));
            Animation.AddSequence("Closed", new int[] { 0 });
            Animation.AddSequence("Open", new int[] { 1 });
            Open = false;
        }

        public override void Interact(RoomObject entity)
        {
            base.Interact(entity);
            if (Open)
            {
                // An entity left of the window's middle lands at the window's right edge.
                // Otherwise its right edge is placed at the middle; for example, a middle of 100
                // and a width of 20 give X = 80.
                if (entity.X < MidX)
                {
                    entity.X = BoundingBox.Right;
                }
                else
                {
                    entity.X = MidX - entity.Width;
                }
                // The room is recomputed from the new position, so climbing through can move the
                // entity into another room.
                entity.Room = InGame.Instance.GetContainingRoom(entity);
                PlaySound("Ladder");
            }
            else
            {
                PlaySound("Click");
                Animation.PlaySequence("Open");
                Open = true;
            }
        }
    }
}
