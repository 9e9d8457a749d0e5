/*
 * Lays out the HouseBack rooms and the pieces that edge the front yard. Most exits open only while
 * the bottom of the player's bounding box is below the FloorBack line. The routes between Garage
 * and Backyard also need the garage door to be open, and Backyard looks the Garage up by name to
 * read that door. A wall switch in the garage calls ToggleDoor. The garage fridge gets ice cream
 * or wine depending on AppStore.IsKidsOnly, and these are the two items the kitchen table reacts
 * to.
 */
using PixelEngine;
using AdventureLib;
using XnaInput = Microsoft.Xna.Framework.Input;

namespace Alone
{
    public class Porch : OutsideRoom
    {
        public override bool HasLeftExit {
            get {
                // The exit opens only while the bottom of the player's bounding box is below
                // FloorBack.
                return InGame.Instance.Player.BoundingBox.Bottom > FloorBack;
            }
        }

        public Porch() : base("HouseBack", 0, 0, "Porch")
        {
            Fence porchFence = new Fence("PorchFence", 19);
            porchFence.Depth = 0.01f;
            AddObject(porchFence, 0, EndY);

            Fence frontFence = new Fence("FrontFence", 19);
            AddObject(frontFence, RoomWidth - PixGame.PixelScale, EndY);

            OutsideWindow window = new OutsideWindow();
            window.X = EndX - window.Width - PixGame.PixelScale * 15;
            window.Y = StartY + PixGame.PixelScale * 22;
            AddObject(window);

            SatteliteDish dish = new SatteliteDish();
            dish.X = StartX + PixGame.PixelScale * 110;
            dish.Y = StartY + PixGame.PixelScale * 8;
            AddObject(dish);
        }
    }

    public class Garage : InsideRoom
    {        
        public GarageDoor GarageDoor { get; private set; }

        public override bool HasLeftExit {
            get {
                // Same position test as the right exit, plus the garage door must be open.
                return InGame.Instance.Player.BoundingBox.Bottom > FloorBack && GarageDoor.Open;
            }
        }

        public override bool HasRightExit {
            get {
                return InGame.Instance.Player.BoundingBox.Bottom > FloorBack;
            }
        }


        /// <summary>
        /// Objects on the left follow the same condition, so a closed door also blocks what lies
        /// left of it.
        /// </summary>
        public override bool HasObjectLeft ()
        {
            return HasLeftExit;
        }

        public Garage() : base("HouseBack", -1, 0, "Garage")
        {
            SimpleObject car = new SimpleObject("Car");
            car.X = StartX + PixGame.PixelScale * 10;
            car.Y = FloorMid - car.Height;
            AddObject(car);

            GarageDoor = new GarageDoor();
            // The door sits just left of StartX, overlapping the room by 2 scaled pixels, on the
            // edge toward Backyard.
            GarageDoor.X = StartX - GarageDoor.Width + PixGame.PixelScale * 2;
            GarageDoor.Y = FloorFront - GarageDoor.Height;
            AddObject(GarageDoor);

            WallSwitch doorSwitch = new WallSwitch();
            doorSwitch.ActionString = "Use Door Control";
            // Using the switch invokes ToggleDoor.
            doorSwitch.SwitchAction = ToggleDoor;
            doorSwitch.X = StartX + PixGame.PixelScale * 55;
            doorSwitch.Y = FloorBack - PixGame.PixelScale * 10;
            AddObject(doorSwitch);

            Shelves shelves = new Shelves();
            shelves.X = StartX + PixGame.PixelScale * (55 + 7);
            shelves.Y = FloorBack - shelves.Height;
            AddObject(shelves);

            Fridge fridge = new Fridge();
            fridge.X = StartX + PixGame.PixelScale * (55 + 31);
            fridge.Y = FloorBack - fridge.Height;
            AddObject(fridge);

            // Kids-only builds get ice cream instead of wine. Either one sets off the kitchen
            // table's reaction.
            if (AppStore.IsKidsOnly) 
            {
                fridge.AddItem(new IceCream(), true);
            } 
            else 
            {
                fridge.AddItem(new WineBottle(), true);
            }

            shelves.AddItem(new Lamp(), true);

            CoatRack rack = new CoatRack();

            AddObject(rack, PixGame.PixelScale * 100, FloorBack);
            // The raincoat goes into the rack through the room's AddItemToContainer, not the
            // rack's own AddItem.
            AddItemToContainer(new RainCoat(), rack);
        }

        void ToggleDoor()
        {
            // The click is played before the door state flips.
            GarageDoor.PlaySound("Click");
            GarageDoor.Toggle();
        }
    }

    public class Backyard : OutsideRoom
    {
        public override bool HasRightExit {
            get {
                // Reads the same GarageDoor that Garage uses, so both sides of the doorway open
                // and close together.
                return InGame.Instance.Player.BoundingBox.Bottom > FloorBack && ((Garage)InGame.Instance.GetRoom("Garage")).GarageDoor.Open;
            }
        }

        public Backyard() : base("HouseBack", -2, 0, "Backyard")
        {
            AddLeftExit();

            Ladder ladder = new Ladder();
            ladder.X = StartX + PixGame.PixelScale * 50;
            ladder.Y = FloorMid - ladder.Height;
            AddObject(ladder);

            SimpleObject bush = new SimpleObject("FlowerBush");
            bush.X = StartX + PixGame.PixelScale * 40;
            bush.Y = FloorBack - bush.Height;
            AddObject(bush);

            bush = new SimpleObject("FlowerBush");
            bush.X = StartX + PixGame.PixelScale * 90;
            bush.Y = FloorBack - bush.Height;
            AddObject(bush);
        }

        public override bool HasObjectRight(float y)
        {
            // Objects on the right count only when y is more than 27 scaled pixels above EndY and
            // the garage door is open.
            return y > EndY - PixGame.PixelScale * 27 && ((Garage)InGame.Instance.GetRoom("Garage")).GarageDoor.Open;
        }
    }


    public class BackRoomFront : InsideRoom
    {
        public BackRoomFront() : base("HouseFront", 3, 0, "BackRoomFront")
        {
            EndMoveX = StartX + PixGame.PixelScale * 55;
        }
    }

    public class BackRoomBack : OutsideRoom
    {
        public override float StartMoveX {
            get {
                // In front of FloorBack the player may walk to StartX. Otherwise the left limit is
                // 54 scaled pixels before EndX.
                return InGame.Instance.Player.BoundingBox.Bottom > FloorBack ? StartX : EndX - PixGame.PixelScale * 54;
            }
        }

        public BackRoomBack() : base("HouseBack", -3, 0, "BackRoomBack")
        {
            AddRightExit();

            SimpleObject blockade = new SimpleObject("FrontFenceStartBlocked");
            blockade.Depth = 0.91f;
            AddObject(blockade, -PixGame.PixelScale, FloorFront);

            Fence fence = new Fence("FrontFence", 11);
            fence.Depth = 0.91f;
            // Both fence ends are left undrawn, and the blockade pieces close off the ends
            // instead.
            fence.DrawEnd = false;
            fence.DrawStart = false;

            AddObject(fence, PixGame.PixelScale * 5, FloorBack);

            SimpleObject bush = new SimpleObject("FlowerBush");
            bush.X = EndX - PixGame.PixelScale * 45;
            bush.Y = FloorBack - bush.Height;
            AddObject(bush);
        }
    }

    public class BackerYardFront : OutsideRoom
    {
        /// <summary>
        /// Uses the float constructor, so X is three room-widths plus 57 scaled pixels and does not
        /// sit on the room grid.
        /// </summary>
        public BackerYardFront() : base("HouseFront", (RoomWidth * 3) + PixGame.PixelScale * 57, 0f, "FrontYard")
        {
            Fence fence = new Fence("FrontFence", 11);
            fence.Depth = 0.91f;
            fence.DrawStart = false;
            fence.DrawEnd = false;

            SimpleObject blockade = new SimpleObject("FrontFenceEndBlocked");
            blockade.Depth = 0.91f;
            AddObject(blockade, PixGame.PixelScale*66, FloorFront);
            AddObject(fence, 0, FloorBack);
        }
    }


    public class BackRoomBasement : InsideRoom
    {
        public StairsUp StairsUp { get; private set; }

        /// <summary>
        /// Grid cell (3, 1), one room-height below BackRoomFront in the same zone.
        /// </summary>
        public BackRoomBasement() : base("HouseFront", 3, 1, "BackRoomBasement")
        {
            AddLeftExit();
            // Puts the floor 19 scaled pixels below the room start for the basement level.
            Floor = StartY + PixGame.PixelScale * 19;
            // Same movement limit as BackRoomFront, 55 scaled pixels from the start.
            EndMoveX = StartX + PixGame.PixelScale * 55;

            StairsUp = new StairsUp();
            StairsUp.X = StartX + PixGame.PixelScale * 10;
            StairsUp.Y = FloorBack - StairsUp.Height;
            AddObject(StairsUp);
        }
    }
}
