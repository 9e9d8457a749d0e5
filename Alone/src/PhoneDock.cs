/*
 * A phone dock that, once Dock is called, plays a looping sound and emits music-note particles on
 * its beat. The MusicOn setter and AddedToGame both run UpdateMusic. UpdateMusic starts the loop
 * only when none is playing and stops it when music is off; RemovedFromGame also stops it. Update
 * applies the item's volume every frame and counts down to the next note at 83 beats per minute.
 * The player can only switch the music off, and only while the meditating mother is not awake.
 */
using PixelEngine;
using AdventureLib;
using Microsoft.Xna.Framework;

namespace Alone
{
    public class PhoneDock : InventoryItem
    {
        private bool musicOn;
        PixParticleSystem noteParticleSystem;
        float nextNoteSeconds;

        /// <summary>
        /// Set by the constructor, so it refers to the most recently created dock.
        /// </summary>
        public static PhoneDock Instance { get; private set; }

        private bool docked;

        public bool Docked
        {
            get { return docked; }
            private set { docked = value; }
        }

        private PixSoundInstance music;

        public bool MusicOn
        {
            get { return musicOn; }
            set { musicOn = value; 
                    UpdateMusic(); }
        }

        public override string LookAtString
        {
            get
            {
                return "It's Mom's phone dock.";
            }
        }

        public override string ActionString
        {
            get
            {
                if (Docked)
                {
                    if (MusicOn)
                    {
                        return "Turn Music Off";
                    }
                    else
                    {
                        return "Turn Music On";
                    }
                }
                return base.ActionString;
            }
        }

        public PhoneDock()
        {
            Instance = this;
            Animation = new PixAnimation("PhoneDock");
            Animation.AddSequence("Undocked", new int[] { 0 });
            // Both sequences use frame 0, so docking does not change the sprite.
            Animation.AddSequence("Docked", new int[] { 0 });

            VolumeDecayFactor = 40;

            PixImage image = PixGame.Instance.GetImage("MusicNote");
            noteParticleSystem = new PixParticleSystem(image, image.Width, image.Height, 10);
            // Notes start drifting right and upward with a random velocity added, have no gravity,
            // last about two seconds with half a second of randomness, and fade out.
            noteParticleSystem.AddParticleType("MusicNote", new SimplePhysicsParticle()
            {
                Frames = new int[] { 0 },
                Duration = 2,
                DurationRand = .5f,
                DX = PixGame.PixelScale * 2,
                DY = PixGame.PixelScale * -5,
                VelocityRand = PixGame.PixelScale * 5,
                Gravity = 0,
                Fade = true
            });


            Name = "Phone Dock";
        }

        public void Dock()
        {
            Docked = true;
            Animation.PlaySequence("Docked");
            MusicOn = true;
        }

        /// <summary>
        /// Always returns false, so the dock can never be picked up.
        /// </summary>
        public override bool CanPickup()
        {
            return false;
        }

        public override void AddedToGame()
        {
            base.AddedToGame();
            UpdateMusic();
        }

        public override void RemovedFromGame()
        {
            base.RemovedFromGame();
            if (music != null)
            {
                music.Stop();
                music = null;
            }
        }

        public override void Interact(RoomObject entity)
        {
            // Only the player, after docking, gets this handling; other entities and undocked
            // interactions fall through to the base. Once the music is off it cannot be turned
            // back on here. While the mother's current sequence is named Awake, the music stays
            // on.
            if (Docked && entity is AdventurePlayer)
            {
                if (!MusicOn)
                {
                    InGame.Instance.Player.SayText("I don't want that back on!");
                }
                else if(MomMeditating.Instance.Animation.CurrentSequence.Name == "Awake")
                {
                    InGame.Instance.Player.SayText("She'll see me!");
                }
                else
                {
                    PlaySound("DefaultItem");
                    MusicOn = false;
                }
            }
            else
            {
                base.Interact(entity);
            }
        }

        private void UpdateMusic()
        {
            if (MusicOn)
            {
                // The null check stops a second loop from starting when MusicOn is set true again
                // or the dock is re-added while playing.
                if (music == null)
                {
                    music = PixGame.Instance.StartSound("Rhodes", true);
                    music.SetVolume(Volume);
                    // Schedules the first note one beat ahead, added to any countdown left over
                    // from before.
                    UpdateNote();
                }
            }
            else
            {
                if (music != null)
                {
                    music.Stop();
                    music = null;
                }
            }
        }

        private void UpdateNote()
        {
            // One beat is 60 / 83 ≈ 0.723 seconds. Adding instead of assigning keeps the beat grid
            // when a frame overshoots; for example, -0.02 becomes about 0.703.
            nextNoteSeconds += 60 / 83f; // 83 bpm
        }
        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            // Particles are updated even when no music plays, so notes already emitted finish
            // their motion.
            noteParticleSystem.Update(secondsElapsed);
            if (music != null)
            {
                music.SetVolume(Volume);
                nextNoteSeconds -= secondsElapsed;
                if (nextNoteSeconds < 0)
                {
                    // At zero volume no note is shown, but the countdown is still rescheduled, so
                    // the beat keeps running.
                    if (music != null && Volume > 0)
                    {
                        // Each note is emitted at the dock's horizontal middle and top edge, just
                        // in front of the dock's depth.
                        noteParticleSystem.Emit("MusicNote", MidX, Y, -PixGame.PixelScale * 5, 0, Depth - .01f, PixColor.White);
                    }
                    UpdateNote();
                }
                
            }
        }

        public override void Draw()
        {
            base.Draw();
            noteParticleSystem.Draw();
        }
    }
}
