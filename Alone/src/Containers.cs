/*
 * Furniture that holds items for the player. The tables, chair, cupboard and shelves are
 * ItemContainers that start open, show one still frame, place the held item at a fixed spot in
 * PixelScale units and give a placement prompt with their own wording. The end table also turns
 * off its collision while it holds something. The grandfather clock holds nothing: it starts
 * locked and ticking, is unlocked with the ClockKey and opened by interacting, and a second
 * interaction stops the pendulum for good and awards an achievement.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
	public class Table : ItemContainer
	{
		public Table()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("Table"),
				26 * PixGame.PixelScale, 7 * PixGame.PixelScale);

			Animation.AddSequence("Stand", new int[] { 0 }, 0, false);
			
			// Starts open so items can be placed without an open action. The item is drawn 17
			// scaled pixels from the left of the 26-pixel-wide top.
			Open = true;
			ItemXOffset = 17 * PixGame.PixelScale;
			ItemYOffset = PixGame.PixelScale;
		}

		public override string GetItemInteractText(InventoryItem item)
		{
			// The prompt is built from the item's name, so an item named Vase gives "Put Vase on
			// table".
			return "Put " + item.Name + " on table";
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			// The single Stand frame is played when the table enters the game, not in the
			// constructor.
			Animation.PlaySequence("Stand");
		}
	}

	public class DiningTable : ItemContainer
	{
		public DiningTable()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("DiningTable"),
				36 * PixGame.PixelScale, 8 * PixGame.PixelScale);

			Animation.AddSequence("Stand", new int[] { 0 }, 0, false);

			Open = true;
			ItemXOffset = 25 * PixGame.PixelScale;
			ItemYOffset = PixGame.PixelScale;
		}

		public override string GetItemInteractText(InventoryItem item)
		{
			return "Put " + item.Name + " on table";
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			Animation.PlaySequence("Stand");
		}
	}

	public class EndTable : ItemContainer
	{
		public EndTable()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("EndTable"),
				15 * PixGame.PixelScale, 7 * PixGame.PixelScale);

			Animation.AddSequence("Stand", new int[] { 0 }, 0, false);

			Open = true;
			ItemXOffset = 4 * PixGame.PixelScale;
			ItemYOffset = PixGame.PixelScale;
		}

		public override string GetItemInteractText(InventoryItem item)
		{
			return "Put " + item.Name + " on table";
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			Animation.PlaySequence("Stand");
		}

		public override bool AddItem(InventoryItem item, bool force)
		{
			// Collision is disabled only when the base container accepts the item and restored
			// only when removal succeeds, so failed calls leave it unchanged.
			if (base.AddItem(item, force))
			{
				this.CollisionEnabled = false;
				return true;
			}

			return false;
		}

		public override bool RemoveItem(InventoryItem item, bool force)
		{
			if (base.RemoveItem(item, force))
			{
				this.CollisionEnabled = true;
				return true;
			}

			return false;
		}
	}

	public class Chair : ItemContainer
	{
		public Chair()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("Chair"),
				8 * PixGame.PixelScale, 12 * PixGame.PixelScale);

			Animation.AddSequence("Stand", new int[] { 0 }, 0, false);

			Open = true;
			ItemXOffset = PixGame.PixelScale;
			ItemYOffset = 7 * PixGame.PixelScale;
		}

		public override string GetItemInteractText(InventoryItem item)
		{
			return "Put " + item.Name + " on chair";
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			Animation.PlaySequence("Stand");
		}
	}

	public class GrandfatherClock : ItemContainer
	{
		/// <summary>
		/// Cleared by the ClockKey. While it is set, interacting with the closed clock only reports
		/// that it is locked.
		/// </summary>
		private bool locked = true;
		/// <summary>
		/// True until the pendulum is stopped. Once it is false the clock has no action text and
		/// ignores further interaction.
		/// </summary>
		public bool Ticking { get; private set; }

		public override string ActionString
		{
			get
			{
				// The action text follows the state: ticking and closed offers opening, ticking
				// and open offers stopping, and stopped gives null.
				return Ticking ? (Open ? "Stop Pendulum" : "Open Grandfather Clock") : null;
			}
		}

		public GrandfatherClock()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("GrandfatherClock"),
				14 * PixGame.PixelScale, 22 * PixGame.PixelScale);

			// Both ticking sequences loop at rate 1 with Tick as their callback; Stopped is a
			// single still frame.
			Animation.AddSequence("TickingClosed", new int[] { 0, 1 }, 1, true, Tick);
			Animation.AddSequence("TickingOpen", new int[] { 2, 3 }, 1, true, Tick);
			Animation.AddSequence("Stopped", new int[] { 4 }, 0, false);

			Open = false;
			Ticking = true;
			Animation.PlaySequence("TickingClosed");
		}
		
		private void Tick()
		{
			// Alternates the sounds by frame: frame 0 plays Tick and any other frame plays Tock.
			if (Animation.CurrentFrame == 0)
			{
				PlaySound("Tick");
			}
			else
			{
				PlaySound("Tock");
			}
		}

		public override bool CanItemInteract(InventoryItem item)
		{
			return locked && item is ClockKey;
		}

		public override string GetItemInteractText(InventoryItem item)
		{
			if (locked && item is ClockKey)
			{
				return "Unlock Grandfather Clock";
			}

			return null;
		}

		public override void ItemInteract(InventoryItem item)
		{
			// Using the key succeeds once. The key leaves the player's hand, and it is not offered
			// again because CanItemInteract needs locked.
			if (locked && item is ClockKey)
			{
				locked = false;
				PlaySound("Click");

				InGame.Instance.Player.Item = null;
			}
		}

		public override bool AddItem(InventoryItem item, bool force)
		{
			// Refuses every item, so the clock never stores anything even though it is an
			// ItemContainer.
			return false;
		}

		public override void Interact(RoomObject entity)
		{
			base.Interact(entity);

			// The base interaction runs for anyone first, but only the player can open or stop the
			// clock, and only while it is ticking.
			if (!(entity is AlonePlayer)) return;
			if (!Ticking) return;

			if (Open)
			{
				// The achievement interface may be absent, so it is checked before awarding.
				if (AppStore.AchievementInterface != null)
				{
					AppStore.AchievementInterface.AwardAchievement("ClockStopped");
				}

				Animation.PlaySequence("Stopped");
				Ticking = false;

				// After stopping, the clock shows the Stopped frame with Open false, and Ticking
				// false blocks any reopening.
				Open = false;
			}
			else
			{
				if (locked)
				{
					InGame.Instance.Player.SayText("It's locked.", 2);
				}
				else
				{
					PlaySound("Click");
					Animation.PlaySequence("TickingOpen");
					Open = true;
				}
			}
		}

		public override void AddedToGame()
		{
			base.AddedToGame();
		}
	}

	public class Cupboard : ItemContainer
	{
		public Cupboard()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("Cupboard"),
				13 * PixGame.PixelScale, 18 * PixGame.PixelScale);

			Animation.AddSequence("Stand", new int[] { 0 }, 0, false);

			Open = true;
			ItemXOffset = 2 * PixGame.PixelScale;
			ItemYOffset = 12 * PixGame.PixelScale;
		}

		public override string GetItemInteractText(InventoryItem item)
		{
			return "Put " + item.Name + " in cupboard";
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			Animation.PlaySequence("Stand");
		}
	}

	public class Shelves : ItemContainer
	{
		public Shelves()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("Shelves"),
				20 * PixGame.PixelScale, 18 * PixGame.PixelScale);

			Animation.AddSequence("Stand", new int[] { 0 }, 0, false);

			Open = true;
			ItemXOffset = 5 * PixGame.PixelScale;
			ItemYOffset = 12 * PixGame.PixelScale;
		}

		public override string GetItemInteractText(InventoryItem item)
		{
			return "Put " + item.Name + " on Shelf";
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			Animation.PlaySequence("Stand");
		}
	}
}
