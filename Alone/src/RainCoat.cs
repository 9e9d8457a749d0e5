/*
 * A raincoat item drawn with a hanging image in the room. Picking it up switches to a flat image
 * before the base pickup runs.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class RainCoat : InventoryItem
    {
        public RainCoat()
            : base("RainCoatHanging")
        {
            Name = "Raincoat";
            LookAtString = "It's Mom's new Raincoat.\nIt's way too big for her.";
        }

        public override InventoryItem Pickup(PixEntity entity)
        {
            Image = PixGame.Instance.GetImage("RainCoatFlat");
            return base.Pickup(entity);
        }

    }
}
