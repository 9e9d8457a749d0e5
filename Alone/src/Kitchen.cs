/*
 * Lays out the kitchen and the dining room in the HouseFront zone. The kitchen, at grid cell (1,
 * 0), holds Mom, a table, a shelf and a fridge with a steak. A stove and a sink are lined up
 * leftward from the fridge. The table's OnAddItem callback checks what was put down. A WineBottle
 * or IceCream awards an achievement when an achievement interface exists, turns off the item's
 * collision, closes the table and calls Mom.DrinkWine. The dining room, at cell (2, 0), holds a
 * grandfather clock, a dining table with a comic book, four chairs, a painting and a cupboard with
 * a vase.
 */
using PixelEngine;
using AdventureLib;
using XnaInput = Microsoft.Xna.Framework.Input;

namespace Alone
{
    public class Kitchen : InsideRoom
    {
        public Mom Mom { get; private set; }
        Table table;
        public Sink Sink { get; private set; }

        public Kitchen() : base("HouseFront", 1, 0, "Kitchen") 
        {		
            PlayerSayText = "Mom's on the phone again.\nShe's so noisy!";

            Mom = new Mom();
            Mom.X = StartX + PixGame.PixelScale * 60;
            // Y is the floor line minus the object's height, so its bottom edge rests on FloorMid.
            // The same pattern is used for the other standing objects.
            Mom.Y = FloorMid - Mom.Height;
            AddObject(Mom);

            table = new Table();
            table.X = StartX + PixGame.PixelScale * 35;
            table.Y = FloorMid - table.Height;
            // Registers TableItem to run whenever an item is added to the table.
            table.OnAddItem = TableItem;
            AddObject(table);

            SimpleObject shelf = new SimpleObject("KitchenShelf");
            shelf.X = StartX + PixGame.PixelScale * 45;
            shelf.Y = StartY + PixGame.PixelScale * 10;
            AddObject(shelf);

            Fridge fridge = new Fridge();
            // The fridge's right edge sits 10 scaled pixels inside the room's right end.
            fridge.X = EndX - fridge.Width - PixGame.PixelScale * 10;
            fridge.Y = FloorBack - fridge.Height;
            AddObject(fridge);
            fridge.AddItem(new Steak(), true);

            SimpleObject stove = new SimpleObject("Stove");
            // The stove is placed from the fridge's X and the sink from the stove's X, each
            // overlapping its right neighbour by one scaled pixel. Because of this the three must
            // be created in this order.
            stove.X = fridge.X - stove.Width + PixGame.PixelScale;
            stove.Y = FloorBack - stove.Height;
            AddObject(stove);

            Sink = new Sink();
            Sink.X = stove.X - Sink.Width + PixGame.PixelScale;
            Sink.Y = FloorBack - Sink.Height;
            AddObject(Sink);
        }

        void TableItem()
        {
            // Only these two item types trigger the reaction. Anything else put on the table is
            // left alone here.
            if (table.Item is WineBottle || table.Item is IceCream)
            {
                // The achievement is skipped when no interface is set, but the rest of the
                // reaction still runs.
                if (AppStore.AchievementInterface != null)
                {
                    AppStore.AchievementInterface.AwardAchievement("MomDistracted");
                }

                table.Item.CollisionEnabled = false;
                table.Open = false;
                Mom.DrinkWine();
            }
        }
    }

    public class DiningRoom : InsideRoom
    {
        public GrandfatherClock Clock { get; private set; }

        public DiningRoom() : base("HouseFront", 2, 0, "DiningRoom")
        {		
            Clock = new GrandfatherClock();
            Clock.X = StartX + PixGame.PixelScale * 10;
            Clock.Y = FloorMid - Clock.Height;
            AddObject(Clock);

            DiningTable table = new DiningTable();
            table.X = StartX + PixGame.PixelScale * 35;
            table.Y = FloorMid - table.Height;
            AddObject(table);

            table.AddItem(new ComicBook(), true);

            SimpleObject ChairLeft = new SimpleObject("ChairLeft");
            // Each chair's depth is 0.01 above the table's, so every chair sorts the same way
            // against it.
            ChairLeft.Depth = table.Depth + 0.01f;
            ChairLeft.X = table.X - PixGame.PixelScale * 2;
            ChairLeft.Y = FloorMid - ChairLeft.Height;
            AddObject(ChairLeft);

            SimpleObject ChairRight = new SimpleObject("ChairRight");
            ChairRight.Depth = table.Depth + 0.01f;
            // The right chair overlaps the table's right edge by 4 scaled pixels.
            ChairRight.X = table.X + table.Width - PixGame.PixelScale * 4;
            ChairRight.Y = FloorMid - ChairRight.Height;
            AddObject(ChairRight);

            SimpleObject ChairCenter = new SimpleObject("ChairCenter");
            ChairCenter.Depth = table.Depth + 0.01f;
            // The two centre chairs sit 10 and 20 scaled pixels from the table's left edge.
            ChairCenter.X = table.X + PixGame.PixelScale * 10;
            ChairCenter.Y = FloorMid - ChairCenter.Height;
            AddObject(ChairCenter);

            SimpleObject ChairCenter2 = new SimpleObject("ChairCenter");
            ChairCenter2.Depth = table.Depth + 0.01f;
            ChairCenter2.X = table.X + PixGame.PixelScale * 20;
            ChairCenter2.Y = FloorMid - ChairCenter2.Height;
            AddObject(ChairCenter2);

            SimpleObject painting = new SimpleObject("PaintingSunset");
            painting.X = StartX + PixGame.PixelScale * 45;
            painting.Y = FloorBack - PixGame.PixelScale * 30;
            AddObject(painting);

            Cupboard cupboard = new Cupboard();
            cupboard.X = StartX + PixGame.PixelScale * 85;
            cupboard.Y = FloorMid - cupboard.Height;
            AddObject(cupboard);

            cupboard.AddItem(new Vase(), true);
        }
    }
}
