/*
 * Builds the front yard with a fence, flowers, the neighbor, and a dog area. The fence, neighbor,
 * sprinkler, doghouse and dog stand on NextYardGroundLevel, 4 scaled pixels above EndY, rather
 * than on the room's floor lines. The sprinkler is linked to both the neighbor and the dog after
 * each has been created.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
	public class FrontYard : OutsideRoom
	{
		public Peabody Neighbor { get; private set; }

		// NOTE: This is a cheat for sprinkler. Y ground level isn't in the
		// game space if not loaded from file, so just calculate here.
		public float NextYardGroundLevel { get; private set; }

		public FrontYard()
			: base("HouseFront", -1, 0, "FrontYard")
		{
			AddLeftExit();

			// Changing this value moves the fence, neighbor, sprinkler, doghouse and dog together.
			NextYardGroundLevel = EndY - PixGame.PixelScale * 4;

			PlayerSayText = "Mr. Peabody is always mowing.\nHe's so annoying!";

			Fence fence = new Fence("FrontFence", 19);
			// The fence, bushes, tree and doghouse get fixed depths between 0.91 and 0.95 here,
			// while the neighbor, sprinkler and dog keep the depth their own classes give them.
			fence.Depth = 0.91f;
			AddObject(fence, 0, NextYardGroundLevel);
			
			Neighbor = new Peabody();
			Neighbor.X = EndX - PixGame.PixelScale * 60;
			Neighbor.Y = NextYardGroundLevel - Neighbor.Height;
			AddObject(Neighbor);

			SimpleObject flowerBush;

			flowerBush = new SimpleObject("FlowerBush");
			flowerBush.X = StartX + PixGame.PixelScale * 5;
			flowerBush.Y = FloorBack - flowerBush.Height;
			flowerBush.Depth = 0.94f;
			AddObject(flowerBush);

			FloweringTree floweringTree = new FloweringTree();
			floweringTree.X = StartX + PixGame.PixelScale * 40;
			floweringTree.Y = FloorBack - floweringTree.Height;
			floweringTree.Depth = 0.94f;
			AddObject(floweringTree);

			flowerBush = new SimpleObject("FlowerBush");
			flowerBush.X = StartX + PixGame.PixelScale * 60;
			flowerBush.Y = FloorBack - flowerBush.Height;
			flowerBush.Depth = 0.94f;
			AddObject(flowerBush);

			// DOG AREA

			Sprinkler sprinkler = new Sprinkler();
			sprinkler.X = StartX + PixGame.PixelScale * 90;
			sprinkler.Y = NextYardGroundLevel - sprinkler.Height;
			AddObject(sprinkler);
			// Sprinkler and neighbor refer to each other, so both must exist before these two
			// assignments. The dog link is set only after the dog is made.
			sprinkler.Neighbor = Neighbor;
			Neighbor.Sprinkler = sprinkler;

			DogHouse dogHouse = new DogHouse();
			dogHouse.X = StartX + PixGame.PixelScale * 95;
			dogHouse.Y = NextYardGroundLevel - dogHouse.Height;
			dogHouse.Depth = 0.95f;
			AddObject(dogHouse);

			MrPickles dog = new MrPickles();
			// The dog starts 4 scaled pixels right of the doghouse's left edge.
			dog.X = dogHouse.X + PixGame.PixelScale * 4;
			dog.Y = NextYardGroundLevel - dog.Height;
			AddObject(dog);

			sprinkler.Dog = dog;
			
		}
	}
}
