using System;
using PixelEngine;

namespace AdventureLib
{
    /// <summary>
    /// A room object the player can focus on by standing over it: it offers an action (ActionString), or a look
    /// (LookAtString), and may take the item in her hand.
    /// </summary>
    public class InteractableEntity : RoomObject
    {
        public string Name { get; set; }
        public virtual string LookAtString { get; set; }
        public virtual string ActionString { get; set; }
        public float CollisionPriority { get; set; }
        public bool CollisionEnabled { get; set; }

        public InteractableEntity()
        {
            CollisionPriority = 0.5f;
            CollisionEnabled = true;
        }

        public InteractableEntity(string imageName)
            : this()
        {
            InitializeFromSimpleImage(imageName);
        }

        public void InitializeFromSimpleImage(string imageName)
        {
            Image = PixGame.Instance.GetImage(imageName);
        }

        public virtual void Interact(RoomObject entity)
        {
        }

        public virtual bool CanItemInteract(InventoryItem item)
        {
            return false;
        }

        public virtual string GetItemInteractText(InventoryItem item)
        {
            return null;
        }

        public virtual void ItemInteract(InventoryItem item)
        {
        }
    }

    /// <summary>A switch on the wall that runs SwitchAction when used.</summary>
    public class WallSwitch : InteractableEntity
    {
        public Action SwitchAction { get; set; }

        public WallSwitch()
            : base("WallSwitch")
        {
        }

        public override void Interact(RoomObject entity)
        {
            if (SwitchAction != null) SwitchAction();
        }
    }
}
