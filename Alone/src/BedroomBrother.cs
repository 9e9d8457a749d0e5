/*
 * Builds the brother's bedroom with a window, a poster, pyjamas and a cupboard holding an RC car
 * item, and exposes the bed so its animation can be driven. On each start it activates the brother
 * when firstStart is set, and switches the bed to the asleep sequence while he is in bed.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
	public class BedroomBrother : InsideRoom
	{
		public BrotherBed BrotherBed { get; private set; }

		public BedroomBrother()
			: base("HouseBack", -Room.RoomWidth, -Room.RoomHeight, "BedroomBrother")
		{
			SideWindow window = new SideWindow();
			// The window sits mostly left of StartX and overlaps the room's left edge by 3 scaled
			// pixels.
			window.X = StartX - window.Width + PixGame.PixelScale * 3;
			window.Y = FloorBack - window.Height - PixGame.PixelScale * 2;
			AddObject(window);
			
			this.BrotherBed = new BrotherBed();
			this.BrotherBed.X = StartX + PixGame.PixelScale * 10;
			this.BrotherBed.Y = FloorMid - this.BrotherBed.Height;
			AddObject(this.BrotherBed);

			InteractableEntity kungFuPoster = new InteractableEntity();
			kungFuPoster.InitializeFromSimpleImage("KungFuPoster");
			kungFuPoster.Name = "Poster";
			kungFuPoster.LookAtString = "\"Kung Fu FIGHT!\"\nMy brother is\npretty good at it.";
			AddObject(kungFuPoster, PixGame.PixelScale * 35, FloorBack - PixGame.PixelScale * 5);

			Pyjamas pyjamas = new Pyjamas();
			pyjamas.X = StartX + PixGame.PixelScale * 30;
			pyjamas.Y = FloorMid - pyjamas.Height;
			AddObject(pyjamas);

			Cupboard cupboard = new Cupboard();
			cupboard.X = StartX + PixGame.PixelScale * 100;
			cupboard.Y = FloorBack - cupboard.Height;
			AddObject(cupboard);
			
			RCCarAsItem toy = new RCCarAsItem();
			cupboard.AddItem(toy);		
		}

		public override void Start()
		{
			base.Start();
			
			// This runs after base.Start, so any change base.Start makes to firstStart is already
			// in place.
			if (firstStart)
			{
				Brother.Instance.Activate();
			}

			if (Brother.Instance.InBed)
			{
				// The sequence is switched only when a different one is playing, so an asleep
				// sequence that is already running is left alone.
				if (BrotherBed.Animation.CurrentSequence.Name != "BrotherAsleep")
				{
					BrotherBed.Animation.PlaySequence("BrotherAsleep");
				}
			}
		}
	}
}
