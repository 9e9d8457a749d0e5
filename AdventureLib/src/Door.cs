using PixelEngine;

namespace AdventureLib
{
    /// <summary>Takes whoever uses it to its TargetDoor: the same place relative to that door, in that door's room.</summary>
    public class Door : InteractableEntity
    {
        public Door TargetDoor { get; set; }
        public string DoorSound { get; set; }

        public Door()
        {
        }

        public Door(string imageName)
            : base(imageName)
        {
        }

        public override void Interact(RoomObject entity)
        {
            if (TargetDoor == null) return;

            MoveThrough(entity);
            entity.Room = TargetDoor.Room;
            if (DoorSound != null) PlaySound(DoorSound);
        }

        protected virtual void MoveThrough(RoomObject entity)
        {
            entity.X += TargetDoor.X - X;
            entity.Y += TargetDoor.Y - Y;
        }
    }

    /// <summary>
    /// A door that must be opened first (both sides open together); then it lets the entity through, to stand at the
    /// middle of the target window with its feet DoorEntityYOffset below the window's top.
    /// </summary>
    public class Window : Door
    {
        public float DoorEntityYOffset { get; set; }
        public bool Open { get; private set; }

        public override string ActionString
        {
            get { return Open ? "Climb Through Window" : "Open Window"; }
        }

        public Window()
        {
            DoorSound = "Ladder";
        }

        public override void Interact(RoomObject entity)
        {
            if (Open)
            {
                base.Interact(entity);
                return;
            }

            SetOpen();
            if (TargetDoor is Window) ((Window)TargetDoor).SetOpen();
            PlaySound("Click");
        }

        protected override void MoveThrough(RoomObject entity)
        {
            entity.X = TargetDoor.MidX - entity.Width / 2;
            entity.Y = TargetDoor.Y + ((Window)TargetDoor).DoorEntityYOffset - entity.Height;
        }

        private void SetOpen()
        {
            Open = true;
            Animation.PlaySequence("Open");
        }
    }
}
