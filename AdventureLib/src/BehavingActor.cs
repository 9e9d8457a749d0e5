/*
 * Moves walkers and keeps them in their rooms, and the player builds on it. Each update keeps the
 * feet inside the floor band and animates the walk. Then, unless frozen, Behave runs once
 * StartWander or StartFindObject has set the walker active. Each frame Behave follows one goal, in
 * this order: the wander timer, the nearest item to fetch, then the find target. The find target
 * is reached one room at a time through AdventureGameState.FindRouteStep. Stop clears the goals
 * but not active, so Behave still runs and may still fetch items or chatter.
 */
using System;
using System.Collections.Generic;
using PixelEngine;

namespace AdventureLib
{
    public enum EActorBehavior
    {
        None,
        Follow
    }

    /// <summary>
    /// A walker. Once told to find something or to wander it acts by itself: it walks to its target through exits and
    /// doors, follows it while Behavior is Follow, fetches items it may pick up, and chatters from SayTextBucket.
    /// </summary>
    public class BehavingActor : Speaker
    {
        /// <summary>
        /// This is what Find walks to. It is kept after arrival while following, and cleared after
        /// arrival otherwise.
        /// </summary>
        private RoomObject findTarget;
        /// <summary>
        /// This runs once on arrival.
        /// </summary>
        private Action foundAction;
        /// <summary>
        /// Only the Start methods set this, and nothing here clears it.
        /// </summary>
        private bool active;
        /// <summary>
        /// While this is above zero, wandering overrides every other goal.
        /// </summary>
        private float wanderSeconds;
        private float wanderX;
        /// <summary>
        /// This counts down to the next chatter while following. The first line comes after 5
        /// seconds.
        /// </summary>
        private float saySeconds = 5;
        /// <summary>
        /// This holds the distance walked since the last animation frame.
        /// </summary>
        private float walkedSinceStep;

        public virtual RandomBucket<string> SayTextBucket { get; set; }
        public EActorBehavior Behavior { get; set; }
        /// <summary>Walking speed: RunSpeed / 12 pixels per second.</summary>
        public float RunSpeed { get; set; }
        public bool ObeyObjectBounds { get; set; }
        public bool MessesWithStuff { get; set; }
        public bool CanOpenDoors { get; set; }
        public float FollowOffset { get; set; }
        public InventoryItem Item { get; set; }
        /// <summary>Seconds since it last took or dropped an item.</summary>
        public float ItemInteractSeconds { get; private set; }

        /// <summary>
        /// For example, RunSpeed 60 gives 5 pixels per second.
        /// </summary>
        protected float WalkSpeed { get { return RunSpeed / 12; } }

        public BehavingActor()
        {
            // It starts high so the two-second wait in ShouldPickUp does not block the first
            // pickup.
            ItemInteractSeconds = 100;
        }

        public void Stop()
        {
            DX = DY = 0;
            findTarget = null;
            foundAction = null;
            wanderSeconds = 0;
        }

        public void StartWander()
        {
            active = true;
            // Wandering lasts 4 seconds plus three times the random value.
            wanderSeconds = 4 + PixGameBase.Random.Next() * 3;
            // Setting this to the current position makes Behave's first check pick a fresh random
            // spot at once.
            wanderX = MidX;
            if (MessesWithStuff) DropCarriedItem();
        }

        public void StartFindObject(RoomObject target)
        {
            StartFindObject(target, null);
        }

        public void StartFindObject(RoomObject target, Action foundAction)
        {
            active = true;
            findTarget = target;
            this.foundAction = foundAction;
            wanderSeconds = 0;
        }

        protected string ReplaceItemText(InventoryItem item, string text)
        {
            // For example, with plural "apples", "Want #that# #item#?" becomes "Want those
            // apples?".
            return text.Replace("#item#", item.Name).Replace("#that#", item.IsNamePlural ? "those" : "that");
        }

        protected virtual void SaySomething()
        {
            if (SayTextBucket != null) SayText(SayTextBucket.Choose());
        }

        protected virtual bool ShouldPickUp(InventoryItem item)
        {
            // DX 0 skips items still sliding. The two-second wait stops it from grabbing an item
            // right after taking or dropping one.
            return item.NPCCanPickup && item.Container == null && item.DX == 0 && ItemInteractSeconds > 2;
        }

        protected virtual void ItemPickedUp(InventoryItem item)
        {
        }

        protected void DropCarriedItem()
        {
            InventoryItem item = Item;
            if (item == null) return;

            Item = null;
            ItemInteractSeconds = 0;
            // The item is dropped centred under the walker with its bottom at the walker's feet,
            // and Drop makes that line its FloorLevel.
            item.Drop(MidX - item.Width / 2, Y + Height - item.Height, Room);
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            ItemInteractSeconds += secondsElapsed;
            KeepInRoom();
            Animate(secondsElapsed);

            if (Frozen)
            {
                // This runs after KeepInRoom, so a frozen walker is still held inside the floor
                // band.
                DX = DY = 0;
                return;
            }
            if (active) Behave(secondsElapsed);
        }

        /// <summary>Walkers leave by the room's exits.</summary>
        protected override bool HasWayOut(bool right)
        {
            return right ? Room.HasRightExit : Room.HasLeftExit;
        }

        /// <summary>Feet stay between FloorBack and FloorFront when moving in depth; the sides are walls unless an exit
        /// leads on.</summary>
        private void KeepInRoom()
        {
            if (Room == null) return;

            float bottom = Y + Height;
            // It clamps only while moving toward that line, so anything placed beyond it is left
            // alone until it moves that way.
            if (DY < 0 && bottom < Room.FloorBack) Y = Room.FloorBack - Height;
            if (DY > 0 && bottom > Room.FloorFront) Y = Room.FloorFront - Height;
            CrossRooms();
        }

        private void Animate(float secondsElapsed)
        {
            // Moving in depth alone keeps the current sequence but still advances frames.
            if (Animation == null || (DX == 0 && DY == 0)) return;

            if (DX < 0) Animation.PlaySequence("WalkLeft");
            if (DX > 0) Animation.PlaySequence("WalkRight");
            walkedSinceStep += (Math.Abs(DX) + Math.Abs(DY)) * secondsElapsed;
            // For example, PixelScale 3 advances one frame every 12 pixels walked.
            if (walkedSinceStep >= 4 * PixGame.PixelScale)
            {
                walkedSinceStep = 0;
                Animation.AdvanceFrame();
            }
        }

        private void Behave(float secondsElapsed)
        {
            if (wanderSeconds > 0)
            {
                wanderSeconds -= secondsElapsed;
                // Within two scaled pixels of the spot counts as arrived, and a new spot is drawn
                // between StartMoveX and EndMoveX.
                if (Math.Abs(wanderX - MidX) < PixGame.PixelScale * 2)
                {
                    wanderX = Room.StartMoveX + PixGameBase.Random.Next() * (Room.EndMoveX - Room.StartMoveX);
                }
                // On the frame the timer runs out, it walks toward its own MidX, which sets DX to
                // 0.
                WalkToward(wanderSeconds > 0 ? wanderX : MidX);
                return;
            }

            // Fetching only happens with empty hands, and it takes precedence over the find
            // target.
            InventoryItem wanted = MessesWithStuff && Item == null ? FindItemToPickUp() : null;
            if (wanted != null)
            {
                if (BoundingBox.Intersects(wanted.BoundingBox))
                {
                    DX = 0;
                    Item = wanted.Pickup(this);
                    ItemInteractSeconds = 0;
                    // The hook runs after Item and the timer are set, so a subclass sees the item
                    // already held.
                    ItemPickedUp(wanted);
                }
                else
                {
                    WalkToward(wanted.MidX);
                }
            }
            else if (findTarget != null)
            {
                Find();
            }
            else
            {
                DX = 0;
            }

            // Chatter only happens while following and not already speaking, with a new wait of 5
            // seconds plus five times the random value.
            if (Behavior == EActorBehavior.Follow && !Speaking)
            {
                saySeconds -= secondsElapsed;
                if (saySeconds <= 0)
                {
                    saySeconds = 5 + PixGameBase.Random.Next() * 5;
                    SaySomething();
                }
            }
        }

        private InventoryItem FindItemToPickUp()
        {
            InventoryItem best = null;
            foreach (PixObject obj in Scene.Objects)
            {
                InventoryItem item = obj as InventoryItem;
                if (item == null || item.Room != Room || !item.CollisionEnabled || !ShouldPickUp(item)) continue;
                // The nearest item by horizontal distance is chosen; only items of its own room
                // count.
                if (best == null || Math.Abs(item.MidX - MidX) < Math.Abs(best.MidX - MidX)) best = item;
            }
            return best;
        }

        private void Find()
        {
            // A target with no room is still walked to by its MidX, as if it were in this room.
            if (findTarget.Room == Room || findTarget.Room == null)
            {
                // A follower stops FollowOffset away; others must come within two scaled pixels.
                float near = Behavior == EActorBehavior.Follow ? FollowOffset : PixGame.PixelScale * 2;
                if (Math.Abs(findTarget.MidX - MidX) > near)
                {
                    WalkToward(findTarget.MidX);
                    return;
                }

                DX = 0;
                // The callback is copied and cleared before it is called, so it can start a new
                // find without being wiped.
                Action found = foundAction;
                foundAction = null;
                if (Behavior != EActorBehavior.Follow) findTarget = null;
                if (found != null) found();
                return;
            }

            Room next;
            Door door = Game.FindRouteStep(Room, findTarget.Room, CanOpenDoors, out next);
            // With no route, it stands still and tries again next frame.
            if (next == null)
            {
                DX = 0;
            }
            else if (door == null)
            {
                // With an open exit, it walks toward the side where the next room lies.
                DX = next.StartX > Room.StartX ? WalkSpeed : -WalkSpeed;
            }
            else if (Math.Abs(door.MidX - MidX) > PixGame.PixelScale * 2)
            {
                WalkToward(door.MidX);
            }
            else
            {
                DX = 0;
                // When it is at the door's middle, it uses the door, which moves it into the
                // target door's room.
                door.Interact(this);
            }
        }

        private void WalkToward(float x)
        {
            float dx = x - MidX;
            // A dead zone of one PixelScale stops it from jittering back and forth around x.
            DX = Math.Abs(dx) < PixGame.PixelScale ? 0 : Math.Sign(dx) * WalkSpeed;
        }
    }
}
