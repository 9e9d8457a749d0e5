/*
 * Builds the parents' bedroom with a window, a cupboard holding the clock key, an open dresser
 * holding the phone dock, and a bed. Each update checks whether the player, without slippers, has
 * moved more than 20 scaled pixels away from the docked phone while its music is off. If so, it
 * freezes the player and wakes the mother.
 */
using PixelEngine;
using AdventureLib;
using Microsoft.Xna.Framework;

namespace Alone
{
	public class BedroomParents : InsideRoom
	{
		public InsideWindow Window { get; private set; }		

		public BedroomParents()
			: base("HouseFront", 2, -1, "BedroomParents")
		{
			Window = new InsideWindow();
			Window.X = StartX + PixGame.PixelScale * 25;
			Window.Y = StartY + PixGame.PixelScale * 23;
			Window.DoorEntityYOffset = PixGame.PixelScale * 4.0f;
			AddObject(Window);

			Cupboard cupboard = new Cupboard();
			cupboard.X = StartX + PixGame.PixelScale * 50;
			cupboard.Y = FloorBack - cupboard.Height;
			AddObject(cupboard);

			cupboard.AddItem(new ClockKey());

			ItemContainer dresser = new ItemContainer();
			dresser.Image = PixGame.Instance.GetImage("DresserParents");
			dresser.Open = true;
			// Items in the dresser are shifted 11 scaled pixels vertically.
			dresser.ItemYOffset = PixGame.PixelScale * 11.0f;
			dresser.X = StartX + PixGame.PixelScale * 70;
			dresser.Y = FloorBack - dresser.Height;
			AddObject(dresser);

			PhoneDock phoneDock = new PhoneDock();
			AddItemToContainer(phoneDock, dresser);
			
			SimpleObject bed = new SimpleObject("BedParents");
			// The bed is placed from the right: its right edge sits 10 scaled pixels left of EndX.
			bed.X = EndX - bed.Width - PixGame.PixelScale * 10;
			bed.Y = FloorMid - bed.Height;
			AddObject(bed);
		}

		public override void Update(float secondsElapsed)
		{
			base.Update(secondsElapsed);

			// Every condition must hold. Because the mother's Speaking flag is part of the test,
			// the trigger is not set off again while her line is playing.
			if (InGame.Instance.Player.Room == this && PhoneDock.Instance.Docked && PhoneDock.Instance.MusicOn == false &&
				MomMeditating.Instance.Speaking == false && InGame.Instance.Player.WearingSlippers == false)
			{
				// The distance threshold is 20 scaled pixels; if PixelScale were 4, moving 81
				// units from the dock would trigger this.
				if (InGame.Instance.Player.GetDistance(PhoneDock.Instance) > PixGame.PixelScale * 20)
				{
					// The player stays frozen until the mother's 3-second line ends. The delegate
					// then unfreezes the player and gives the reply.
					InGame.Instance.Player.Freeze();

					MomMeditating.Instance.Animation.PlaySequence("Awake", 0.0f, true);
					
					MomMeditating.Instance.SayText("Uhnm? Huh?\nMy music!", 3.0f, delegate
					{
						InGame.Instance.Player.Unfreeze();
						InGame.Instance.Player.SayText("Darn, she heard me!");
					});
				}
			}
		}
	}
}
