/*
 * Street room with a right exit, a walk start pushed 60 scaled pixels right, and a line the player
 * speaks.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
	public class FrontStreet : OutsideRoom
	{
		public FrontStreet()
			: base("HouseFront", -2, 0, "FrontStreet")
		{
			AddRightExit();

			StartMoveX += PixGame.PixelScale * 60;

			PlayerSayText = "Finally home...\nI need some peace and quiet.";
		}
	}
}
