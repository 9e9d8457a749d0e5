/*
 * Holds the neighbour's yard objects and their part in the noise. The lawnmower starts on and
 * loops its engine sound from when it joins the game until it is switched off or removed, and each
 * frame it scales that sound by its distance from the player. Turning on the sprinkler sets the
 * dog howling through the On setter and calls the neighbour's Sprinkle. The dog only switches
 * between a sitting frame and a howling frame.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    /// <summary>
    /// Mr. Peabody's mower. It runs until the player switches it off, which she can do while he is not mowing.
    /// </summary>
    public class Lawnmower : InteractableEntity
    {
        private PixSoundInstance engineSound;

        public Peabody Neighbor { get; set; }
        public bool On { get; private set; }

        public override string ActionString
        {
            // The action is offered only while the mower runs and the neighbour is not mowing;
            // Neighbor must be set before this is read.
            get { return On && !Neighbor.Mowing ? "Turn off Lawnmower" : null; }
        }

        public Lawnmower()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("Lawnmower"));
            Animation.AddSequence("MowLeft", new int[] { 0 });
            Animation.AddMirroredSequence("MowRight", "MowLeft");
            Name = "Lawnmower";
            Depth = 0.92f;
            On = true;
        }

        public override void AddedToGame()
        {
            base.AddedToGame();

            // The null check keeps a second add from starting a second loop, and a mower that is
            // already off starts no sound.
            if (On && engineSound == null)
            {
                engineSound = PixGame.Instance.StartSound("Lawnmower", true);
            }
        }

        public override void RemovedFromGame()
        {
            base.RemovedFromGame();
            StopEngine();
        }

        public override void Interact(RoomObject entity)
        {
            On = false;
            PlaySound("Click");
            StopEngine();
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);

            if (engineSound != null)
            {
                // Volume falls with distance and is 0 in another zone, so the loop fades as the
                // player walks away instead of stopping.
                engineSound.SetVolume(Volume);
            }
        }

        private void StopEngine()
        {
            if (engineSound != null)
            {
                // The field is cleared after Stop so that repeated calls do nothing, such as
                // removal after the mower was switched off.
                engineSound.Stop();
                engineSound = null;
            }
        }
    }

    /// <summary>
    /// The sprinkler by the dog house: turned on, it sends the neighbour over to turn it off, and the dog howls while it
    /// runs.
    /// </summary>
    public class Sprinkler : InteractableEntity
    {
        private bool on;

        public Peabody Neighbor { get; set; }
        public MrPickles Dog { get; set; }

        public bool On
        {
            get { return on; }
            set
            {
                on = value;
                // Dog must be set before On is assigned, because the setter drives the dog's
                // animation.
                Dog.Howling = value;
            }
        }

        public override string ActionString
        {
            get { return On ? null : "Turn on Sprinkler"; }
        }

        public Sprinkler()
            : base("Sprinkler")
        {
            Name = "Sprinkler";
        }

        public override void Interact(RoomObject entity)
        {
            PlaySound("Click");
            On = true;
            Neighbor.Sprinkle();
        }
    }

    /// <summary>
    /// The neighbour's dog, who howls while the sprinkler runs.
    /// </summary>
    public class MrPickles : RoomObject
    {
        private bool howling;

        public static MrPickles Instance { get; private set; }

        public bool Howling
        {
            get { return howling; }
            set
            {
                howling = value;
                Animation.PlaySequence(value ? "Howl" : "Sit");
            }
        }

        public MrPickles()
        {
            Instance = this;
            Animation = new PixAnimation(PixGame.Instance.GetImage("MrPickles"));
            Animation.AddSequence("Sit", new int[] { 0 });
            Animation.AddSequence("Howl", new int[] { 1 });
            Depth = 0.93f;
        }
    }
}
