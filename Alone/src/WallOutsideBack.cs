/*
 * Outside view of the back wall, with a window 25 scaled pixels in from the right edge that uses
 * the same vertical offsets as the parents' bedroom window.
 */
using PixelEngine;

namespace Alone
{
	public class WallOutsideBack : OutsideRoom
	{
		public OutsideWindow Window { get; private set; }

		public WallOutsideBack()
			: base("HouseBack", -2, -1, "HouseWallBack")
		{
			Window = new OutsideWindow();
			Window.X = EndX - Window.Width - PixGame.PixelScale * 25;
			Window.Y = StartY + PixGame.PixelScale * 23;
			Window.DoorEntityYOffset = PixGame.PixelScale * 4.0f;
			AddObject(Window);
		}
	}
}
