/*
 * Hallway room with a kitty bed, a test of whether a ladder lies within the trapdoor's horizontal
 * span, and a one-time award of the MusicOff achievement.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
	public class Hallway : InsideRoom
	{
		bool awardedMusicOff = false;
		public Hallway()
			: base("HouseFront", Room.RoomWidth, -Room.RoomHeight, "Hallway")
		{
			KittyBed kittyBed = new KittyBed();
			kittyBed.X = StartX + PixGame.PixelScale * 80;
			kittyBed.Y = FloorMid - kittyBed.Height;
			AddObject(kittyBed);
		}

		public bool CanExtendLadder(Ladder ladder)
		{
			// Both bounds are strict. For a trapdoor spanning 100 to 140, a ladder at 110 to 130
			// passes, but one at 100 to 130 fails because X must exceed 100.
			return ladder.X > Trapdoor.Instance.X && ladder.BoundingBox.Right < Trapdoor.Instance.BoundingBox.Right;
		}

		public override void Start()
		{
			base.Start();
		}

		public override void Stop()
		{
			base.Stop();
		}

		public override void Update(float secondsElapsed)
		{
			base.Update(secondsElapsed);

			// check for music off achievement
			if (InGame.Instance.Player.Room == this && !awardedMusicOff && PhoneDock.Instance.Docked
				&& PhoneDock.Instance.MusicOn == false)
			{
				// With no achievement interface the flag stays false, so the check repeats every
				// update and awards the achievement once an interface exists.
				if (AppStore.AchievementInterface != null)
				{
					AppStore.AchievementInterface.AwardAchievement("MusicOff");
					awardedMusicOff = true;
				}
			}
		}
	}
}
