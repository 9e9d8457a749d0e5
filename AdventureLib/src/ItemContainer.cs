using System;
using PixelEngine;

namespace AdventureLib
{
    /// <summary>
    /// Holds one item, shown with its left at ItemXOffset and its bottom at ItemYOffset from the container's top-left.
    /// While open it takes an item from the player's hand and lets her take its item.
    /// </summary>
    public class ItemContainer : InteractableEntity
    {
        public bool Open { get; set; }
        public float ItemXOffset { get; set; }
        public float ItemYOffset { get; set; }
        public InventoryItem Item { get; private set; }
        public Action OnAddItem { get; set; }

        public override bool CanItemInteract(InventoryItem item)
        {
            return Open && Item == null;
        }

        public override string GetItemInteractText(InventoryItem item)
        {
            return "Put " + item.Name + " in " + Name;
        }

        public override void ItemInteract(InventoryItem item)
        {
            if (AddItem(item))
            {
                Game.Player.Item = null;
                PlaySound(item.Sound);
            }
        }

        public bool AddItem(InventoryItem item)
        {
            return AddItem(item, false);
        }

        /// <summary>Refuses a second item, and, unless forced, any item while closed.</summary>
        public virtual bool AddItem(InventoryItem item, bool force)
        {
            if (Item != null || (!Open && !force)) return false;

            Item = item;
            item.Container = this;
            item.DX = item.DY = 0;
            PlaceItem();
            if (Room != null) Room.AddObject(item);
            if (OnAddItem != null) OnAddItem();
            return true;
        }

        public virtual bool RemoveItem(InventoryItem item, bool force)
        {
            if (item != Item || (!Open && !force)) return false;

            Item = null;
            item.Container = null;
            return true;
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            if (Item != null) PlaceItem();
        }

        private void PlaceItem()
        {
            Item.X = X + ItemXOffset;
            Item.Y = Y + ItemYOffset - Item.Height;
        }
    }

    /// <summary>A container that opens and closes when used; its item can be reached only while it is open.</summary>
    public class OpenableContainer : ItemContainer
    {
        public string OpenAnimationSequence { get; set; }

        public override string ActionString
        {
            get { return (Open ? "Close " : "Open ") + Name; }
        }

        public OpenableContainer()
        {
            OpenAnimationSequence = "Open";
        }

        public override void Interact(RoomObject entity)
        {
            if (Open)
            {
                CloseContainer(entity);
            }
            else
            {
                Open = true;
                Animation.PlaySequence(OpenAnimationSequence);
            }
        }

        public void CloseContainer(RoomObject entity)
        {
            Open = false;
            Animation.PlaySequence("Closed");
        }
    }
}
