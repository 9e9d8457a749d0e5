/*
 * An antenna that the player shorts out with a screwdriver. The one successful item use breaks the
 * dish, breaks the living room TV, puts Dad to sleep, dims the light level and may change the
 * front yard text. Afterwards Update keeps throwing random sparks while the player is in the same
 * room.
 */
using System;

using PixelEngine;
using AdventureLib;

namespace Alone
{
	public class SatteliteDish : InteractableEntity
	{
		private bool broken = false;
		public override string ActionString
		{
			get
			{
				// No plain action is offered once the dish is broken or while the player holds an
				// item; in the second case item use takes over.
				return (broken || InGame.Instance.Player.Item != null) ? null : "Short out TV Antenna";
			}
		}

		/// <summary>
		/// Spark colors are chosen from three entries with equal weight 1.
		/// </summary>
		private static RandomBucket<PixColor> colors = new RandomBucket<PixColor>(PixGameBase.Random)
			.Add(new PixColor(255, 255, 0, 255), 1)
			.Add(new PixColor(255, 0, 0, 255), 1)
			.Add(new PixColor(255, 100, 0, 255), 1);

		public SatteliteDish()
		{
			Animation = new PixAnimation(
				PixGame.Instance.GetImage("SatteliteDish"),
				8 * PixGame.PixelScale, 10 * PixGame.PixelScale);

			Animation.AddSequence("Working", new int[] { 0 }, 0, false);

			// Registers the Spark particle type that Spark emits, with a randomized initial
			// velocity, gravity and fading.
			InGame.Instance.PixelParticleSystem.AddParticleType(
				"Spark", new SimplePhysicsParticle()
				{
					Frames = new int[] { 0 },
					Duration = 1.0f,
					DurationRand = 0.5f,
					DX = PixGame.PixelScale * 15,
					DY = PixGame.PixelScale * -30,
					VelocityRand = PixGame.PixelScale * 15,
					Gravity = PixGame.PixelScale * 144,
					Fade = true
				});
		}

		public override bool CanItemInteract(InventoryItem item)
		{
			// Any held item is offered while the dish is intact. Only a Screwdriver succeeds in
			// ItemInteract, and other items get a refusal.
			return !broken;
		}

		public override string GetItemInteractText(InventoryItem item)
		{
			if (broken)
				return null;
			else
				return "Short out TV Antenna with " + item.Name;
		}

		public override void Interact(RoomObject entity)
		{
			base.Interact(entity);

			if(!broken)
			{
				InGame.Instance.Player.SayText("With what?", 2);
			}
		}

		public override void ItemInteract(InventoryItem item)
		{
			if (!broken && item is Screwdriver)
			{
				if (AppStore.AchievementInterface != null)
				{
					AppStore.AchievementInterface.AwardAchievement("DishBroken");
				}

				InGame.Instance.Player.Item = null;

				broken = true;
				PlaySound("SatteliteBreak");
				Spark();
				Spark();

				InGame.Instance.Player.SayText("Ha! No more\nTV signals tonight!");

				// Reaches into other rooms by name; the casts expect those rooms to exist with
				// these types.
				LivingRoom living = InGame.Instance.GetRoom("LivingRoom") as LivingRoom;
				living.TV.Break();
				living.Dad.Sleep();

				AloneRoom.DesiredLightLevel = 0.5f;
				FrontYard front = InGame.Instance.GetRoom("FrontYard") as FrontYard;
				if (front.Neighbor.Lawnmower.On)
				{
					front.PlayerSayText = "It's getting dark and\nhe's *still* mowing...";
				}
			}
			else
				InGame.Instance.Player.SayText("That won't work!", 2);
		}

		public override void AddedToGame()
		{
			base.AddedToGame();

			Animation.PlaySequence("Working");
		}

		public override void Update(float secondsElapsed)
		{
			base.Update(secondsElapsed);

			if (broken)
			{
				// A random roll each frame while the dish is broken gives occasional extra sparks.
				if (PixGameBase.Random.Next() < 0.02f)
				{
					Spark();
				}
			}
		}

		private void Spark()
		{
			// Sound and particles appear only when the player's current room holds the dish. Each
			// call emits three particles near the top of the dish, at a depth slightly below the
			// dish's own.
			if (InGame.Instance.CurrentRoom == this.Room)
			{
				PlaySound("Spark");
				for (int i = 0; i < 3; i++)
				{
					InGame.Instance.PixelParticleSystem.Emit("Spark",
						X + PixGame.PixelScale * 7,
						Y + PixGame.PixelScale * 2,
						Depth - 0.01f,
						colors.Choose());
				}
			}
		}
	}
}
