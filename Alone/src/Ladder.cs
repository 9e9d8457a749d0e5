/*
 * An inventory ladder that can be extended only in the porch, backyard or hallway and can then be
 * climbed. Interact either extends it or moves the player between its two ends, changing the
 * ladder's depth for each end. Dropping it always collapses it again. In the hallway, the
 * hallway's check must pass first, and a successful extension also opens the AtticRight trapdoor.
 */
using Microsoft.Xna.Framework;
using AdventureLib;
using PixelEngine;

namespace Alone
{
    public class Ladder : InventoryItem
    {
        private float bottomOffset;
        private float topOffset;
        private bool extended = false;

        /// <summary>
        /// Returns null when the ladder is collapsed in a room where it cannot extend, so no action
        /// is offered there.
        /// </summary>
        public override string ActionString
        {
            get
            {
                if (extended)
                    return "Climb Ladder";
                else if (CanExtend)
                    return "Extend Ladder";
                else
                    return null;
            }
        }

        private bool CanExtend
        {
            get
            {
                return !extended && (Room is Porch || Room is Backyard || Room is Hallway);
            }
        }

        public Ladder()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("Ladder"));
            Animation.AddSequence("Collapsed", new int[] { 0 });
            Animation.AddSequence("Extended", new int[] { 1 });
            Name = "Ladder";

            // bottomOffset is the ladder's full height and topOffset is eight scaled pixels.
            // Interact adds one of them to Y minus the player's height to choose where the
            // player's feet land.
            bottomOffset = Height;
            topOffset = PixGame.PixelScale * 8;

            NPCCanPickup = false;
            CollisionPriority -= .01f;

            Animation.PlaySequence("Collapsed");
            extended = false;
        }

        public override void Drop(float x, float y, Room room)
        {
            base.Drop(x, y, room);
            Animation.PlaySequence("Collapsed");
            extended = false;
        }

        /// <summary>
        /// The ladder can be picked up only while the player's Y is greater than the ladder's Y.
        /// </summary>
        public override bool CanPickup()
        {
            return InGame.Instance.Player.Y > Y;
        }

        public override void Interact(RoomObject entity)
        {
            base.Interact(entity);
            if (extended)
            {
                // A player whose Y is above the ladder's Y moves to the bottom end: Y -
                // playerHeight + Height puts the player's bottom edge on the ladder's bottom edge.
                // Otherwise the player's bottom edge lands eight scaled pixels below the ladder's
                // top.
                if (InGame.Instance.Player.Y < Y)
                {
                    InGame.Instance.Player.Y = Y - InGame.Instance.Player.Height + bottomOffset;
                    Depth = .4f;
                }
                else
                {
                    InGame.Instance.Player.Y = Y - InGame.Instance.Player.Height + topOffset;
                    Depth = .1f;
                }
                PlaySound("Ladder");
            }
            else
            {
                if (CanExtend)
                {
                    // In the hallway, a refusal from CanExtendLadder makes the player speak and
                    // returns early, so the ladder stays collapsed and plays no sound.
                    if(Room is Hallway) {
                        if (!(Room as Hallway).CanExtendLadder(this))
                        {
                            InGame.Instance.Player.SayText("I don't want to hit the roof\nwith it!");
                            return;
                        }
                        else
                        {
                            (InGame.Instance.GetRoom("AtticRight") as AtticRight).OpenTrapdoor();
                        }
                    }

                    PlaySound("LadderExtend");
                    Animation.PlaySequence("Extended");
                    extended = true;
                }
            }
        }
    }
}
