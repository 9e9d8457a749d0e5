/*
 * Declares the inventory items. Each passes its image name to InventoryItem and sets the name
 * shown to the player; for some items that name differs from the image name, as with Wine, Key and
 * Comic.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class Steak : InventoryItem
    {
        public Steak() : base("Steak") { Name = "Steak"; }
    }

    public class WineBottle : InventoryItem
    {
        public WineBottle() : base("WineBottle") { Name = "Wine"; }
    }

    public class IceCream : InventoryItem
    {
        public IceCream() : base("IceCream") { Name = "Ice Cream"; }
    }

    public class Detergent : InventoryItem
    {
        public Detergent() : base("Detergent") { Name = "Detergent"; }
    }

    public class ClockKey : InventoryItem
    {
        public ClockKey() : base("ClockKey") { Name = "Key"; }
    }

    public class Screwdriver : InventoryItem
    {
        public Screwdriver() : base("Screwdriver") { Name = "Screwdriver"; }
    }

    public class ComicBook : InventoryItem
    {
        public ComicBook() : base("ComicBook") { Name = "Comic"; }
    }
}
