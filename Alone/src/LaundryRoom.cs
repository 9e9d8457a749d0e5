using PixelEngine;
using AdventureLib;

namespace Alone
{
	public class LaundryRoom : InsideRoom
	{
		public LaundryRoom()
			: base("HouseFront", 2, 1, "LaundryRoom")
		{
			// The floor is 19 scaled pixels below StartY; FloorMid and FloorFront used below are
			// assumed to follow from it, so set it first.
			Floor = StartY + PixGame.PixelScale * 19.0f;

			Detergent detergent = new Detergent();
			detergent.X = StartX + PixGame.PixelScale * 5;
			detergent.Y = FloorMid - detergent.Height;
			// The detergent is given the middle floor as its own floor level.
			detergent.FloorLevel = FloorMid;
			AddObject(detergent);

			// add furnace
			Furnace furnace = new Furnace();
			furnace.X = StartX + PixGame.PixelScale * 20;
			// The furnace stands on the front floor, unlike the mid-floor machines.
			furnace.Y = FloorFront - furnace.Height;
			AddObject(furnace);

			// add washing machine
			WashingMachine washingMachine = new WashingMachine();
			washingMachine.X = StartX + PixGame.PixelScale * 60;
			washingMachine.Y = FloorMid - washingMachine.Height;
			AddObject(washingMachine);

			// add clothes dryer
			ClothesDryer dryer = new ClothesDryer();
			dryer.X = StartX + PixGame.PixelScale * 85;
			dryer.Y = FloorMid - dryer.Height;
			AddObject(dryer);
		}
	}
}
