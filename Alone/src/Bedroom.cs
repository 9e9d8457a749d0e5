/*
 * Sets up the girl's bedroom with a bed, a painting, a mirror and three kittens, adding each
 * kitten to the game's shared kitten list; each time the player enters, it either sets firstStart
 * or has the player speak one line, at most once.
 */
using PixelEngine;
using AdventureLib;
using Microsoft.Xna.Framework;

namespace Alone
{
	public class Bedroom : InsideRoom
	{
		/// <summary>
		/// Keeps the kitten remark to a single time for this room object, however often the room
		/// starts.
		/// </summary>
		bool saidText = false;

		public Bedroom()
			: base("HouseFront", 0.0f, -Room.RoomHeight, "Bedroom")
		{
			Bed bed = new Bed();
			bed.X = StartX + PixGame.PixelScale * 10;
			bed.Y = FloorMid - bed.Height;
			AddObject(bed);

			SimpleObject poster = new SimpleObject("PaintingGirlBedroom");
			poster.X = StartX + PixGame.PixelScale * 45;
			poster.Y = FloorBack - PixGame.PixelScale * 20;
			AddObject(poster);

			InteractableEntity mirror = new InteractableEntity("Dresser");
			mirror.Name = "Mirror";
			mirror.LookAtString = "Looking good!";
			mirror.X = StartX + PixGame.PixelScale * 75;
			mirror.Y = FloorBack - mirror.Height;
			AddObject(mirror);

			// add kittens!
			for (int index = 0; index < 3; ++index)
			{
				Kitten kitten = new Kitten();
				kitten.X = StartX + PixGame.PixelScale * 20;
				kitten.Y = FloorMid - kitten.Height;
				AddObject(kitten);
				
				// add to kitten list
				InGame.Instance.Kittens.Add(kitten);
			}
		}

		public override void Start()
		{
			base.Start();
			if (AdventureGameState.Instance.Player.Room == this)
			{
				// When the player's bounding box ends above FloorBack (a smaller Y), firstStart is
				// set and nothing is said; otherwise the line is spoken only if it hasn't been
				// yet.
				if (InGame.Instance.Player.BoundingBox.Bottom < this.FloorBack)
				{
					firstStart = true;
				}
				else if (saidText == false)
				{
					InGame.Instance.Player.SayText("I don't want kittens right now.\nI just want peace and quiet...", 4.0f);
					saidText = true;
				}
			}
		}

		public override void Stop()
		{
			base.Stop();
		}
	}
}
