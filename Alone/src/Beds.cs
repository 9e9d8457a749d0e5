using PixelEngine;
using AdventureLib;

namespace Alone
{
    /// <summary>
    /// The girl's bed: lying down ends the game once the whole house is quiet.
    /// </summary>
    public class Bed : InteractableEntity
    {
        private bool lyingDown = false;

        public override string ActionString
        {
            get { return lyingDown ? null : "Go to Sleep"; }
        }

        public Bed()
            : base("Bed")
        {
            Name = "Bed";
        }

        /// <summary>
        /// Dad asleep with the TV off, Mom distracted with her music off, the clock stopped, the brother in bed, every
        /// kitten asleep and the neighbour's lawnmower off.
        /// </summary>
        public static bool HouseIsQuiet
        {
            get
            {
                LivingRoom living = (LivingRoom)InGame.Instance.GetRoom("LivingRoom");
                DiningRoom dining = (DiningRoom)InGame.Instance.GetRoom("DiningRoom");
                return living.Dad.Sleeping && !living.TV.On
                    && Mom.Instance.Distracted && !PhoneDock.Instance.MusicOn
                    && !dining.Clock.Ticking
                    && Brother.Instance.InBed
                    && InGame.Instance.Kittens.TrueForAll(kitten => kitten.Sleeping)
                    && !Peabody.Instance.Lawnmower.On;
            }
        }

        public override void Interact(RoomObject entity)
        {
            if (!HouseIsQuiet)
            {
                InGame.Instance.Player.SayText("It's still too noisy\nto sleep!", 2);
                return;
            }

            lyingDown = true;
            InGame.Instance.Player.Freeze();
            PixGame.Instance.AddObject(new EndingSequence());
        }
    }

    /// <summary>
    /// The brother's bed, empty until he goes to bed.
    /// </summary>
    public class BrotherBed : RoomObject
    {
        public BrotherBed()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("BrotherBed"));
            Animation.AddSequence("Empty", new int[] { 0 });
            Animation.AddSequence("BrotherInBed", new int[] { 1 });
            Animation.AddSequence("BrotherAsleep", new int[] { 2 });
        }
    }

    /// <summary>
    /// An open basket in the hallway: a kitten that lands on it falls asleep there.
    /// </summary>
    public class KittyBed : ItemContainer
    {
        public KittyBed()
        {
            InitializeFromSimpleImage("KittyBed");
            Name = "Kitty Bed";
            Open = true;
            ItemXOffset = 4 * PixGame.PixelScale;
            ItemYOffset = Height;
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);

            foreach (Kitten kitten in InGame.Instance.Kittens)
            {
                if (!kitten.Sleeping && kitten.Room == Room && kitten.DY > 0 && kitten.BoundingBox.Intersects(BoundingBox))
                {
                    kitten.Sleep();
                }
            }
        }
    }
}
