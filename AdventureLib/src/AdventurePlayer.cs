/*
 * Runs the player each frame on top of the walker logic. After the base update, she does nothing
 * while frozen or roomless. Otherwise the arrows set her velocity, and one press of Interact or
 * Item acts on the focus. Then the two labels in the game state are refreshed. FindFocus picks the
 * target both for the labels and for the key actions, so what a label offers is what the key will
 * do in that frame.
 */
using System;
using PixelEngine;

namespace AdventureLib
{
    /// <summary>
    /// The player: walks with the arrows while not frozen, carries one item, and acts on what she stands over, the
    /// thing with the highest CollisionPriority first.
    /// </summary>
    public class AdventurePlayer : BehavingActor
    {
        public AdventurePlayer()
        {
            // FindFocus skips entities whose CollisionEnabled is false, so with this off she is
            // never picked as a focus.
            CollisionEnabled = false;
        }

        protected void Step()
        {
            PlaySound("Step");
        }

        public void Freeze()
        {
            Frozen = true;
            // Velocity is zeroed at once, so she stops where she stands rather than sliding until
            // the next update.
            DX = DY = 0;
        }

        public void Unfreeze()
        {
            Frozen = false;
        }

        /// <summary>
        /// UseItem calls this when the carried item has no target, so a subclass can change what
        /// dropping does.
        /// </summary>
        public virtual void DropItem()
        {
            DropCarriedItem();
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            // Returning here also skips UpdateContext, so the labels keep whatever they last said
            // while she is frozen.
            if (Frozen || Room == null) return;

            PixInputManager input = PixGameBase.InputManager;
            // Opposite keys cancel: Left and Right held together give 0.
            DX = ((input.IsDown("Right") ? 1 : 0) - (input.IsDown("Left") ? 1 : 0)) * WalkSpeed;
            // Depth moves at half speed. For example, RunSpeed 24 gives WalkSpeed 2, so holding
            // Down gives DY 1.
            DY = ((input.IsDown("Down") ? 1 : 0) - (input.IsDown("Up") ? 1 : 0)) * WalkSpeed / 2;

            // Interact wins over Item when both are pressed in the same frame; only one of them
            // runs.
            if (input.WasClicked("Interact"))
            {
                InteractableEntity focus = FindFocus(HasInteraction);
                // A focus passes HasInteraction with a null ActionString only through its
                // LookAtString, so she says that line instead.
                if (focus != null && focus.ActionString != null) focus.Interact(this);
                else if (focus != null) SayText(focus.LookAtString);
            }
            else if (input.WasClicked("Item"))
            {
                UseItem();
            }
            // This runs after the action, so the labels already show the new state, such as the
            // item just picked up.
            UpdateContext();
        }

        /// <summary>Sets the two labels: what Interact and Item would do now.</summary>
        public void UpdateContext()
        {
            InteractableEntity focus = FindFocus(HasInteraction);
            // For example, a focus named Lamp with no ActionString gives "Look at Lamp".
            string action = focus == null ? null : focus.ActionString ?? "Look at " + focus.Name;

            string itemAction;
            if (Item != null)
            {
                InteractableEntity target = FindFocus(e => e.CanItemInteract(Item));
                // This uses the same test as UseItem: a target that accepts the item comes first,
                // and dropping is the fallback.
                itemAction = target != null ? target.GetItemInteractText(Item) : "Drop " + Item.Name;
            }
            else
            {
                InteractableEntity pick = FindFocus(CanTake);
                itemAction = pick == null ? null : "Pick up " + pick.Name;
            }
            Game.SetActionContext(action, itemAction);
        }

        private void UseItem()
        {
            if (Item != null)
            {
                InteractableEntity target = FindFocus(e => e.CanItemInteract(Item));
                // The target takes the item out of her hand itself; ItemContainer does this by
                // clearing Player.Item when AddItem succeeds.
                if (target != null) target.ItemInteract(Item);
                else DropItem();
                return;
            }

            InventoryItem pick = FindFocus(CanTake) as InventoryItem;
            if (pick != null)
            {
                // Pickup removes the item from its container and room and returns what she now
                // holds.
                Item = pick.Pickup(this);
                PlaySound(Item.Sound);
            }
        }

        private static bool HasInteraction(InteractableEntity entity)
        {
            return entity.ActionString != null || entity.LookAtString != null;
        }

        private static bool CanTake(InteractableEntity entity)
        {
            InventoryItem item = entity as InventoryItem;
            return item != null && item.CanPickup();
        }

        /// <summary>The overlapping entity of her scene that passes the test, highest CollisionPriority first, then the one in front; an item
        /// in a closed container is out of reach.</summary>
        private InteractableEntity FindFocus(Func<InteractableEntity, bool> test)
        {
            InteractableEntity best = null;
            foreach (PixObject obj in Scene.Objects)
            {
                InteractableEntity entity = obj as InteractableEntity;
                if (entity == null || entity == this || !entity.CollisionEnabled) continue;
                InventoryItem item = entity as InventoryItem;
                if (item != null && item.Container != null && !item.Container.Open) continue;
                if (!BoundingBox.Intersects(entity.BoundingBox) || !test(entity)) continue;
                // For example, two overlapping entities both have priority 0.5 and depths 0.2 and
                // 0.4. The one at depth 0.2 wins.
                if (best == null || entity.CollisionPriority > best.CollisionPriority
                    || (entity.CollisionPriority == best.CollisionPriority && entity.Depth < best.Depth)) best = entity;
            }
            return best;
        }
    }
}
