using PixelEngine;

namespace AdventureLib
{
    /// <summary>
    /// Something that can be carried: picked up out of a room or a container, dropped, put into containers. A loose item
    /// that is pushed slides, falls back to its FloorLevel and crosses rooms like other moving objects.
    /// </summary>
    public class InventoryItem : InteractableEntity
    {
        public ItemContainer Container { get; internal set; }
        public string Sound { get; set; }
        public bool NPCCanPickup { get; set; }
        public bool IsNamePlural { get; set; }
        /// <summary>Whether the room's light tints it; false for an item that gives its own light.</summary>
        public bool IsLit { get; set; }
        /// <summary>The line its bottom rests on when loose.</summary>
        public float FloorLevel { get; set; }

        protected override bool LitByRoom { get { return IsLit; } }

        public InventoryItem()
        {
            Sound = "DefaultItem";
            NPCCanPickup = true;
            IsLit = true;
        }

        public InventoryItem(string imageName)
            : this()
        {
            InitializeFromSimpleImage(imageName);
        }

        public virtual bool CanPickup()
        {
            return true;
        }

        /// <summary>Takes the item out of its container and its room; returns what the entity now holds.</summary>
        public virtual InventoryItem Pickup(PixEntity entity)
        {
            if (Container != null) Container.RemoveItem(this, true);
            DX = DY = 0;
            if (Room != null) Room.RemoveObject(this);
            return this;
        }

        public virtual void Drop(float x, float y, Room room)
        {
            X = x;
            Y = y;
            DX = DY = 0;
            FloorLevel = y + Height;
            room.AddObject(this);
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            if (Container != null || (DX == 0 && DY == 0)) return;

            DY += 100 * PixGame.PixelScale * secondsElapsed;
            if (Y + Height >= FloorLevel)
            {
                Y = FloorLevel - Height;
                DY = 0;
            }
            DX -= DX * 3 * secondsElapsed;
            if (System.Math.Abs(DX) < PixGame.PixelScale) DX = 0;
            CrossRooms();
        }
    }
}
