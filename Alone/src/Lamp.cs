/*
 * A portable lamp whose On setter keeps the animation, the AtticRight room's light and the IsLit
 * flag in step. The lamp starts off. Picking it up or dropping it always switches it off, and
 * Interact toggles it after playing its sound.
 */
using Microsoft.Xna.Framework;
using AdventureLib;
using PixelEngine;

namespace Alone
{
    public class Lamp : InventoryItem
    {
        private bool on;

        public bool On
        {
            get { return on; }
            set
            {
                on = value;
                Animation.PlaySequence(on ? "On" : "Off");

                // The lamp changes room lighting only when its room is AtticRight.
                if (Room is AtticRight)
                {
                    (Room as AtticRight).SwitchLight(on);
                }

                IsLit = !on;
            }
        }

        public override string ActionString
        {
            get
            {
                return On ? "Turn Lamp off" : "Turn Lamp on";
            }
        }

        public Lamp()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("Lamp"));
            Animation.AddSequence("Off", new int[] { 0 });
            Animation.AddSequence("On", new int[] { 1 });
            Name = "Lamp";

            On = false;
        }

        public override InventoryItem Pickup(PixEntity entity)
        {
            On = false;
            return base.Pickup(entity);
        }

        public override void Drop(float x, float y, Room room)
        {
            base.Drop(x, y, room);
            On = false;
        }

        public override void Interact(RoomObject entity)
        {
            base.Interact(entity);
            PlaySound(Sound);
            On = !On;
        }

    }

}
