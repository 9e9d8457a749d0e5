/*
 * Slippers that only the player can use: wearing them removes them from the room, switches the
 * player's sprite and sets WearingSlippers. Other entities get no effect.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class Slippers : InventoryItem
    {
        public Slippers()
            : base("Slippers")
        {
            Name = "Slippers";
            ActionString = "Wear Slippers";
        }

        public override void Interact(RoomObject entity)
        {
            if (entity is AdventurePlayer)
            {
                Room.RemoveObject(this);
                InGame.Instance.Player.Image = PixGame.Instance.GetImage("GirlSlippers");
                InGame.Instance.Player.WearingSlippers = true;
            }
        }
    }
}
