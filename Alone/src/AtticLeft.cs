/*
 * Builds the left attic room with a right exit, a chair holding yarn, and a crates prop that can
 * only be looked at.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
	public class AtticLeft : AtticRoom
	{
		public AtticLeft()
			: base("HouseFront", 0.0f, -5.5f * PixGame.PixelScale * 14.0f, "RoofLeft")
		{
			AddRightExit();

			// The walk start sits 7 scaled pixels right of the room's left edge.
			StartMoveX = StartX + PixGame.PixelScale * 7;

			Chair chair = new Chair();
			AddObject(chair, PixGame.PixelScale * 30.0f, FloorMid);

			Yarn yarn = new Yarn();
			chair.AddItem(yarn);

			InteractableEntity entity = new InteractableEntity("Crates");
			entity.Name = "Crates";
			entity.LookAtString = "A pile of crates.\nNo more, no less.";
			AddObject(entity, PixGame.PixelScale * 60.0f, FloorMid);
		}
	}
}
