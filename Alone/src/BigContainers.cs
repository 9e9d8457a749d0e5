/*
 * Laundry machines, a furnace and a sink that drive the pyjama and vase puzzles through timed
 * state changes. Detergent is used on the washing machine, dirty pyjamas are placed inside, and
 * interacting starts a 10-second cycle whose Update countdown renames the pyjamas and marks them
 * wet. The dryer accepts only clean, wet pyjamas, and its own 10-second cycle clears the wet flag.
 * Each machine has a looping sound only while running: AddedToGame restarts it if a cycle is in
 * progress, and RemovedFromGame stops it. The sink toggles a faucet loop and fills a vase only
 * while on, and the furnace halts the player's leftward movement while they overlap it.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
	public class WashingMachine : OpenableContainer
	{
		private PixSoundInstance operateSound;
		/// <summary>
		/// Set by using Detergent and cleared when a wash finishes. Together with a Pyjamas item it
		/// enables the Wash Pyjamas action.
		/// </summary>
		private bool haveDetergent = false;

		/// <summary>
		/// Remaining wash time. Any value above zero means a cycle is running, which blocks
		/// interaction and drives the countdown in Update.
		/// </summary>
		private float operateSeconds = 0;

		public override string ActionString
		{
			get
			{
				// Offers washing only when the door is open, detergent is loaded and the held item
				// is Pyjamas; otherwise the container's default action text is used.
				if (Open && haveDetergent && Item is Pyjamas)
				{
					return "Wash Pyjamas";
				}
				else
				{
					return base.ActionString;
				}
			}
		}

		public WashingMachine()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("WashingMachine"),
				15 * PixGame.PixelScale, 15 * PixGame.PixelScale);
			
			Animation.AddSequence("Closed", new int[] { 0 }, 0, false);
			Animation.AddSequence("Washing", new int[] { 0, 1 }, 1.2f, true);
			Animation.AddSequence("Open", new int[] { 2 }, 0, false);
			Animation.AddSequence("OpenWithDetergent", new int[] { 3 }, 0, false);

			// Offsets in PixelScale units place a held item 4 by 11 scaled pixels into the 15 by
			// 15 sprite.
			ItemXOffset = PixGame.PixelScale * 4;
			ItemYOffset = PixGame.PixelScale * 11;

			Name = "Washing Machine";
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			// Restores the looping sound when the machine returns to the game mid-cycle, since
			// RemovedFromGame stopped and cleared it. Update relies on the sound being present
			// whenever operateSeconds is above zero.
			if (operateSeconds > 0)
			{
				if (operateSound == null)
				{
					operateSound = PixGame.Instance.StartSound("WashingMachine", true);
				}
			}
		}

		public override void RemovedFromGame()
		{
			base.RemovedFromGame();

			if (operateSound != null)
			{
				operateSound.Stop();
				operateSound = null;
			}
		}

		public override void Interact(RoomObject entity)
		{
			// A running cycle swallows every interaction; only the player gets a spoken refusal.
			if (operateSeconds > 0)
			{
				if (entity is AlonePlayer)
				{
					InGame.Instance.Player.SayText("Not while it is running!", 2);
				}
			}
			else if (entity is AlonePlayer && haveDetergent && Item is Pyjamas)
			{
				// The door closes before the cycle starts so the pyjamas stay inside while it
				// runs.
				CloseContainer(entity);

				Animation.PlaySequence("Washing");
				operateSound = PixGame.Instance.StartSound("WashingMachine", true);
				operateSeconds = 10;
			}
			else
				base.Interact(entity);
		}

		public override void ItemInteract(InventoryItem item)
		{
			// Detergent is taken from the player's hand, and the open-door frame switches so the
			// loaded state is visible.
			if (item is Detergent)
			{
				InGame.Instance.Player.Item = null;
				PlaySound(item.Sound);
				InGame.Instance.Player.SayText("Good! Ready to wash!", 2);

				haveDetergent = true;
				OpenAnimationSequence = "OpenWithDetergent";
				Animation.PlaySequence(OpenAnimationSequence);
			}
			else if (!(item is Pyjamas))
			{
				// Checks run in order: anything but pyjamas, already-clean pyjamas, then missing
				// detergent are refused. Only dirty pyjamas with detergent loaded reach the base
				// container.
				InGame.Instance.Player.SayText("Why would I want to\nwash that?", 2);
			}
			else if (((Pyjamas)item).Clean)
			{
				InGame.Instance.Player.SayText("They are already clean!", 2);
			}
			else if (!haveDetergent)
			{
				InGame.Instance.Player.SayText("Nope. Not without some\ndetergent in there.", 2);
			}
			else
				base.ItemInteract(item);
		}

		public override void Update(float secondsElapsed)
		{
			base.Update(secondsElapsed);

			if (operateSeconds > 0)
			{
				operateSound.SetVolume(this.Volume);

				// Counts down by frame time. With 0.05 s left and a 0.1 s frame the value reaches
				// -0.05, so the finish block runs once, and later frames skip it because the value
				// is no longer above zero.
				operateSeconds -= secondsElapsed;
				if (operateSeconds <= 0)
				{
					// Finishing empties the detergent, so another wash needs fresh detergent. It
					// also renames the pyjamas, shows their Clean frame, marks them wet for the
					// dryer and resets the open-door frame to plain Open.
					haveDetergent = false;
					this.Item.Name = "Clean, Wet Pyjamas";
					((Pyjamas)Item).Wet = true;

					Item.Animation.PlaySequence("Clean");
					Animation.PlaySequence("Closed");
					operateSound.Stop();
					operateSound = null;
					PlaySound("TimerRing");

					haveDetergent = false;
					OpenAnimationSequence = "Open";
				}
			}
		}
	}

	public class ClothesDryer : OpenableContainer
	{
		private PixSoundInstance operateSound;
		private float operateSeconds = 0;

		public override string ActionString
		{
			get
			{
				// Drying is offered only for wet pyjamas in an open dryer.
				if (Open && Item is Pyjamas && ((Pyjamas)Item).Wet)
				{
					return "Dry Pyjamas";
				}
				else
				{
					return base.ActionString;
				}
			}
		}

		public ClothesDryer()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("ClothesDryer"),
				13 * PixGame.PixelScale,
				15 * PixGame.PixelScale);

			Animation.AddSequence("Closed", new int[] { 0 }, 0, false);
			Animation.AddSequence("Open", new int[] { 1 }, 0, false);

			ItemXOffset = PixGame.PixelScale * 4;
			ItemYOffset = PixGame.PixelScale * 12;

			Name = "Clothes Dryer";
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			if (operateSeconds > 0)
			{
				if (operateSound == null)
				{
					operateSound = PixGame.Instance.StartSound("ClothesDryer", true);
				}
			}
		}

		public override void RemovedFromGame()
		{
			base.RemovedFromGame();

			if (operateSound != null)
			{
				operateSound.Stop();
				operateSound = null;
			}
		}

		public override void ItemInteract(InventoryItem item)
		{
			// Only clean, wet pyjamas pass to the base container; other items, dirty pyjamas and
			// dry pyjamas each get their own refusal.
			if (!(item is Pyjamas))
			{
				InGame.Instance.Player.SayText("That would be silly.", 2);
			}
			else if (!((Pyjamas)item).Clean)
			{
				InGame.Instance.Player.SayText("Contrary to popular belief,\ndryers do not clean clothes.", 2);
			}
			else if (!((Pyjamas)item).Wet)
			{
				InGame.Instance.Player.SayText("The pyjamas are already dry!", 2);
			}
			else
				base.ItemInteract(item);
		}

		public override void Interact(RoomObject entity)
		{
			if (operateSeconds > 0)
			{
				if (entity is AlonePlayer)
				{
					InGame.Instance.Player.SayText("Not while it is running!", 2);
				}
			}
			else if (Open && entity is AlonePlayer && Item is Pyjamas && ((Pyjamas)Item).Wet)
			{
				// Starting closes the door and runs a 10-second cycle with a looping sound; no
				// running animation is played.
				CloseContainer(entity);

				operateSound = PixGame.Instance.StartSound("ClothesDryer", true);
				operateSeconds = 10;
			}
			else 
				base.Interact(entity);
		}

		public override void Update(float secondsElapsed)
		{
			base.Update(secondsElapsed);

			if (operateSeconds > 0)
			{
				operateSound.SetVolume(this.Volume);

				operateSeconds -= secondsElapsed;
				if (operateSeconds <= 0)
				{
					// Completion clears the wet flag and renames the item, which ends the laundry
					// chain.
					this.Item.Name = "Clean Pyjamas";
					((Pyjamas)Item).Wet = false;

					Item.Animation.PlaySequence("Clean");
					Animation.PlaySequence("Closed");
					operateSound.Stop();
					operateSound = null;
					PlaySound("TimerRingHigh");
				}
			}
		}
	}

	public class Furnace : InteractableEntity
	{
		public Furnace()
		{
			InitializeFromSimpleImage("Furnace");

			Depth = 0.15f;
			CollisionPriority = 0.75f;
		}

		public override void Update(float secondsElapsed)
		{
			base.Update(secondsElapsed);

			// Checked every frame: while the player overlaps the furnace a short line is spoken,
			// and leftward movement (negative DX) is halted so the player cannot continue through
			// it.
			if (PixelCollision.CheckCollision(this, InGame.Instance.Player))
			{
				InGame.Instance.Player.SayText("I could squeeze back there,\nbut Ick! Too dirty for me!", 1);
				if (InGame.Instance.Player.DX < 0)
				{
					InGame.Instance.Player.Stop();
				}
			}
		}
	}

	public class Sink : InteractableEntity
	{
		private PixSoundInstance faucetSound;
		/// <summary>
		/// Water state, readable by other code and changed only by Interact.
		/// </summary>
		public bool On { get; private set; }

		public override string ActionString
		{
			get
			{
				return On ? "Turn Water off" : "Turn Water on";
			}
		}

		public Sink()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("Sink"),
				13 * PixGame.PixelScale, 11 * PixGame.PixelScale);

			Animation.AddSequence("Off", new int[] { 0 }, 0, false);
			Animation.AddSequence("On", new int[] { 1 }, 0, false);
			Animation.PlaySequence("Off");
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			if (On)
			{
				if (faucetSound == null)
				{
					faucetSound = PixGame.Instance.StartSound("Faucet", true);
				}
			}
		}

		public override void RemovedFromGame()
		{
			base.RemovedFromGame();

			if (faucetSound != null)
			{
				faucetSound.Stop();
				faucetSound = null;
			}
		}

		public override bool CanItemInteract(InventoryItem item)
		{
			// Item use is offered only while the water runs, and only for a vase.
			return On && item is Vase;
		}

		public override string GetItemInteractText(InventoryItem item)
		{
			if (On && item is Vase)
			{
				return "Fill Vase with water";
			}

			return null;
		}

		public override void ItemInteract(InventoryItem item)
		{
			if (On && item is Vase)
			{
				// A full vase is refused. Otherwise its Full frame and name are set and a pour
				// sound plays.
				if (((Vase)item).Full)
				{
					InGame.Instance.Player.SayText("It is already full.", 2);
				}
				else
				{
					item.Animation.PlaySequence("Full");
					item.Name = "Vase of Water";
					PlaySound("WaterPour");
					InGame.Instance.Player.SayText("I'll just fill this up.", 1.5f, true, null);
				}
			}
		}

		public override void Interact(RoomObject entity)
		{
			base.Interact(entity);

			// Branches on the state before toggling. On flips last, after the click, so the chosen
			// sequence and sound match the new state.
			if (On)
			{
				Animation.PlaySequence("Off");
				if (faucetSound != null)
				{
					faucetSound.Stop();
					faucetSound = null;
				}
			}
			else
			{
				Animation.PlaySequence("On");
				faucetSound = PixGame.Instance.StartSound("Faucet", true);
				faucetSound.SetVolume(this.Volume);
			}

			PlaySound("Click");
			On = !On;
		}

		public override void Update(float secondsElapsed)
		{
			base.Update(secondsElapsed);

			// Keeps the faucet loop's volume tracking the entity's Volume each frame while the
			// water runs.
			if (faucetSound != null)
			{
				faucetSound.SetVolume(this.Volume);
			}
		}
	}
}
