/*
 * Defines the household characters of an adventure-game scene and the per-frame behavior each one
 * runs on top of AdventureLib base classes. Each constructor builds the character's sprite
 * sequences, and Update, called with the elapsed seconds, runs a small state machine driven by
 * flags, timers and random draws from PixGame.Random. Mom, MomMeditating, Brother and Peabody
 * publish a static Instance that the constructor sets, so other code reaches the most recently
 * built one. Looping sounds such as Dad's snoring and Mom's phone call are kept in fields, and
 * their volume is reset from the character's Volume on every update. Player items change these
 * states: a comic makes Brother sit and read, which clean, dry pyjamas need before they can send
 * him to bed.
 */
using System;
using System.Collections.Generic;
using PixelEngine;
using Microsoft.Xna.Framework;

namespace Alone
{
    /// <summary>
    /// Dad
    /// </summary>
    public class Dad : AdventureLib.Speaker
    {
        /// <summary>
        /// Channel changes call TurnOn on this TV, so it must be assigned before the countdown
        /// first runs out while Dad is awake.
        /// </summary>
        public TV TV
        {
            get;
            set;
        }

        /// <summary>
        /// Countdown to the next channel change, reduced by each update's elapsed seconds. It
        /// starts at 5 and is refilled to between 5 and 10 seconds after each change.
        /// </summary>
        public float ChangeChannelSeconds
        {
            get;
            set;
        }

        /// <summary>
        /// Dad counts as asleep exactly while a snoring sound is held, so Sleep is the only way in
        /// and nothing here wakes him.
        /// </summary>
        public bool Sleeping
        {
            get
            {
                return sleepSound != null;
            }
        }

        public override string LookAtString
        {
            get
            {
                // The howling check comes first, so it overrides both the sleeping and the awake
                // text.
                if (MrPickles.Instance.Howling) return "He can sleep through anything!";
                return Sleeping ? "Sleeping like a baby!" : "He watches such boring,\nnoisy shows. I wish he'd stop!";
            }
        }

        private PixSoundInstance sleepSound;
        private PixParticleSystem sleepParticleSystem;

        public Dad()
        {
            this.Animation = new PixAnimation(PixGame.Instance.GetImage("Dad"));
            this.Animation.AddSequence("Sit", new int[] { 0 }, 0, false);
            // Shows frame 1 and then returns to frame 0, the sitting pose, so a channel change
            // ends back in the Sit look.
            this.Animation.AddSequence("ChangeChannel", new int[] { 1, 0 }, 0.24f * 10, false);
            this.Animation.AddSequence("Sleep", new int[] { 2 }, 0, false);

            // Sleep particle system

            sleepParticleSystem = new PixParticleSystem(PixGame.Instance.GetImage("Z"), PixGame.PixelScale / 2 * 8, PixGame.PixelScale / 2 * 8, 10);
            sleepParticleSystem.AddParticleType("Z", new SimplePhysicsParticle()
            {
                Frames = new int[] { 0 },
                Duration = 1.0f,
                DurationRand = 0.5f,
                DX = -PixGame.PixelScale * 5,
                DY = PixGame.PixelScale * -3,
                VelocityRand = PixGame.PixelScale * 2,
                Gravity = 0,
                Fade = true,
            });

            Name = "Dad";

            ChangeChannelSeconds = 5.0f;
        }

        public override void AddedToGame()
        {
            base.AddedToGame();

            Animation.PlaySequence("Sit");
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);

            // The countdown runs in every state, but it is only checked while awake, so while he
            // sleeps it just keeps falling below zero.
            ChangeChannelSeconds -= secondsElapsed;

            if (sleepSound != null)
            {
                // Re-applied every update so the snoring follows Dad's current Volume.
                sleepSound.SetVolume(this.Volume);
            }

            if (Sleeping)
            {
                // Emits a Z only on updates where the draw is under 0.04, so Zs appear now and
                // then rather than every frame.
                if (PixGame.Random.Next() < 0.04f)
                {
                    sleepParticleSystem.Emit("Z", X + PixGame.PixelScale * 5, Y + PixGame.PixelScale * 3, this.Depth - 0.01f);
                }
                // Particles only advance while he sleeps; Draw still renders them every frame.
                sleepParticleSystem.Update(secondsElapsed);

            }
            else
            {
                if (ChangeChannelSeconds < 0)
                {
                    // Passing true presumably restarts the sequence, so the button press shows
                    // even if ChangeChannel was the last sequence played.
                    Animation.PlaySequence("ChangeChannel", 0, true);
                    TV.TurnOn();
                    ((InGame)this.Game).Player.UpdateContext();
                    // Refills the timer with 5 plus the draw times 5 seconds; for example, a draw
                    // of 0.5 gives 5 + 2.5 = 7.5 seconds.
                    ChangeChannelSeconds = 5 + PixGame.Random.Next() * 5;
                }
            }
        }

        public override void Draw()
        {
            base.Draw();

            // Drawn after the base sprite, so the Zs appear over Dad.
            sleepParticleSystem.Draw();
        }

        public void Sleep()
        {
            // Starts a looping snore; holding the instance is what makes Sleeping true and what
            // stops further channel changes.
            sleepSound = PixGame.Instance.StartSound("Snoring", true);
            sleepSound.SetVolume(this.Volume);
            Animation.PlaySequence("Sleep");
        }
    }

    /// <summary>
    /// Mom
    /// </summary>
    public class Mom : AdventureLib.Speaker
    {
        public static Mom Instance
        {
            get;
            private set;
        }

        public bool Distracted
        {
            get;
            private set;
        }

        /// <summary>
        /// Looping phone-call sound; it is null whenever Mom is distracted or not in the game.
        /// </summary>
        private PixSoundInstance phoneSound;

        public override string LookAtString
        {
            get
            {
                return Distracted ? "She's nice and quiet, now!" : "She's so loud when she\ntalks on the phone!";
            }
        }

        public Mom()
        {
            // Any later Mom replaces this reference.
            Instance = this;

            this.Animation = new PixAnimation(PixGame.Instance.GetImage("Mom"));
            this.Animation.AddSequence("Stand", new int[] { 0 }, 0, false);
            this.Animation.AddSequence("StandPhone", new int[] { 1, 2, 2, 1, 3, 1, 1, 2 }, 1.8f, true);
            this.Animation.AddSequence("DrinkWine", new int[] { 4, 5 }, 0.6f, true);
            this.Animation.AddSequence("EatIceCream", new int[] { 6, 7 }, 0.6f, true);
            
            Name = "Mom";

            // She starts on the phone; the sound itself only begins in AddedToGame.
            this.Animation.PlaySequence("StandPhone");
        }

        public override void AddedToGame()
        {
            base.AddedToGame();

            // The call restarts on every re-add until DrinkWine sets Distracted, and the null
            // check stops a second loop starting if she is added again while the sound already
            // runs.
            if (!Distracted)
            {
                if (phoneSound == null)
                {
                    phoneSound = PixGame.Instance.StartSound("MomPhone", true);
                    phoneSound.SetVolume(this.Volume);
                }
            }
        }

        public override void RemovedFromGame()
        {
            base.RemovedFromGame();

            // Stopping and clearing the sound here lets AddedToGame start it fresh the next time
            // Mom returns.
            if (phoneSound != null)
            {
                phoneSound.Stop();
                phoneSound = null;
            }
        }

        public void DrinkWine()
        {
            // Calls Stop without a null check, so this needs Mom to be in the game and not already
            // distracted, with the phone sound running.
            phoneSound.Stop();
            phoneSound = null;

            // The kids-only build shows her eating ice cream; any other build shows the wine.
            if (AppStore.IsKidsOnly)
            {
                this.Animation.PlaySequence("EatIceCream");
            }
            else
            {
                this.Animation.PlaySequence("DrinkWine");
            }

            this.SayText("Thanks, honey!\nGo on upstairs if you like.", 3);

            // Once set, AddedToGame no longer restarts the phone call and the look-at text
            // switches to the quiet line.
            this.Distracted = true;
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            
            if (phoneSound != null)
            {
                phoneSound.SetVolume(this.Volume);
            }
        }
    }

    public class MomMeditating : AdventureLib.Speaker
    {
        public static MomMeditating Instance
        {
            get;
            private set;
        }

        public MomMeditating()
        {
            Instance = this;

            this.Animation = new PixAnimation("MomMeditate");
            this.Animation.AddSequence("Asleep", new int[] { 0 }, 0, false);
            // Unlike the others, this sequence is built from an image name and carries SwitchMusic
            // as its callback. Sheet frame 2 sits third in the Awake frame list.
            this.Animation.AddSequence("Awake", new int[] { 1, 1, 2, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, 1.0f, false, SwitchMusic);
            this.Animation.PlaySequence("Asleep");

            this.Depth = 0.295f;

            Name = "Mom";

            LookAtString = "Mom likes to do her \"meditation\"\nbefore bed. I think she's just asleep...";
        }

        private void SwitchMusic()
        {
            // The callback only acts while the frame on show is sheet frame 2, so the sound and
            // the music switch fire at that point in the Awake sequence.
            if (this.Animation.CurrentSequence.Frames[this.Animation.CurrentFrame] == 2)
            {
                this.PlaySound("DefaultItem");
                // The music is turned on through the dock's shared Instance.
                PhoneDock.Instance.MusicOn = true;
            }
        }
    }

    /// <summary>
    /// Brother
    /// </summary>
    public class Brother : AdventureLib.BehavingActor
    {
        public static Brother Instance
        {
            get;
            private set;
        }

        public bool Reading
        {
            get;
            private set;
        }

        public bool InBed
        {
            get;
            set;
        }

        /// <summary>
        /// Picks the chatter list from the player's state each time it is read: holding a ComicBook
        /// wins, then driving the car, and otherwise the basic lines.
        /// </summary>
        public override RandomBucket<string> SayTextBucket
        {
            get
            {
                if (InGame.Instance.Player.Item is ComicBook) return sayComicTextBucket;
                else if (InGame.Instance.Player.ControllingCar) return sayCarTextBucket;
                else return sayBasicTextBucket;
            }
        }

        private RandomBucket<string> sayBasicTextBucket = new RandomBucket<string>();
        private RandomBucket<string> sayComicTextBucket = new RandomBucket<string>();
        private RandomBucket<string> sayCarTextBucket = new RandomBucket<string>();

        /// <summary>
        /// Set by the pyjamas hand-off; from then on tickling no longer sends him wandering.
        /// </summary>
        private bool readyForBed = false;

        public Brother()
		{
            Instance = this;

            this.Animation = new PixAnimation(PixGame.Instance.GetImage("Brother"));
            // The frame time is 0 and looping is off, so Stand holds its first frame.
            this.Animation.AddSequence("Stand", new int[] { 0, 1 }, 0, false);
            // Step is passed as the walk sequence's callback, and its body is empty.
            this.Animation.AddSequence("WalkLeft", new int[] { 0, 1 }, 0, true, Step);
            this.Animation.AddMirroredSequence("WalkRight", "WalkLeft");
            this.Animation.AddSequence("Read", new int[] { 3, 3, 2, 3, 3, 3, 2 }, 0.75f, true);
            this.Depth = 0.29f;
            this.RunSpeed = 600 * PixGame.PixelScale;
            this.ObeyObjectBounds = true;
            this.MessesWithStuff = true;
            this.CanOpenDoors = true;
            this.FollowOffset = PixGame.PixelScale * 15;
            this.Behavior = AdventureLib.EActorBehavior.Follow;
            this.ActionString = "Tickle Little Brother";
            this.CollisionPriority = 0.3f;

            sayBasicTextBucket.Add("Hi Sis!", 1);
            sayBasicTextBucket.Add("What are you doing?", 1);
            sayBasicTextBucket.Add("Wanna play?", 1);
            sayBasicTextBucket.Add("Running is fun!", 1);
            sayBasicTextBucket.Add("Let's race!", 1);
            sayBasicTextBucket.Add("I'm the fastest!", 1);
            // This goes through the SayTextBucket getter, so the line lands in whichever bucket
            // the player's state selects while Brother is being built.
            this.SayTextBucket.Add("Whatcha doing with\n#that# #item#?", 1);

            sayComicTextBucket.Add("Can I have that Comic?",1);
            sayComicTextBucket.Add("I want to read that Comic!",1);
            sayComicTextBucket.Add("That Comic is my favorite.",1);

            sayCarTextBucket.Add("Vroom!", 1);
            sayCarTextBucket.Add("Zoom Zoom!", 1);

            // The override getter above never reads the stored value, so which lines he says still
            // follows the player's state.
            SayTextBucket = sayBasicTextBucket;
		}

        public void Activate()
        {
            // Sends Brother after the player, using the player object held by AdventureGameState.
            StartFindObject(AdventureLib.AdventureGameState.Instance.Player);
        }

        private void Step()
        {
        }

        protected override void SaySomething()
        {
            base.SaySomething();
        }

        public override void SayText(string text, float seconds, bool freezeSpeaker, System.Action endAction)
        {
            // Lines beginning "Whatcha" ask about the player's item; they are dropped silently
            // when the player holds nothing, and otherwise the placeholders are filled by
            // ReplaceItemText.
            if (text.StartsWith("Whatcha"))
            {
                if (InGame.Instance.Player.Item == null) return;

                text = ReplaceItemText(InGame.Instance.Player.Item, text);
            }

            base.SayText(text, seconds, freezeSpeaker, endAction);
        }

        public override bool CanItemInteract(AdventureLib.InventoryItem item)
		{
            return item is Pyjamas || item is ComicBook;
		}

		public override string GetItemInteractText(AdventureLib.InventoryItem item)
		{
			if (item is Pyjamas)
			{
				return "Put Pyjamas on Brother";
			}
			else if (item is ComicBook)
			{
				return "Give Comic to Brother";
			}

			// Only reached for item types that CanItemInteract rejects.
			return null;
		}

		public override void ItemInteract(AdventureLib.InventoryItem item)
		{
            if (item is Pyjamas)
            {
                Pyjamas p = item as Pyjamas;

                // The checks run in order: dirty, then wet, then not sitting still. Each one fails
                // with a player remark and leaves the pyjamas with the player.
                if (!p.Clean)
                {
                    ((InGame)this.Game).Player.SayText("Not while they are dirty!");
                    return;
                }

                if (p.Wet)
                {
                    ((InGame)this.Game).Player.SayText("Not while they are wet!");
                    return;
                }

                if (!this.Reading)
                {
                    ((InGame)this.Game).Player.SayText("I need to get him to\nsit still first.");

                    // A failed attempt also sets him wandering, so the player has to settle him
                    // again.
                    StartWander();
                    return;
                }

                if (AppStore.AchievementInterface != null)
                {
                    AppStore.AchievementInterface.AwardAchievement("BrotherAsleep");
                }

                // Swaps the sprite sheet under the existing sequences, so later sequences show him
                // in pyjamas.
                Animation.SpriteSheetImage = Image = PixGame.Instance.GetImage("BrotherPyjamas");
                this.PlaySound("Zipper");
                
                ((InGame)this.Game).Player.Item = null;
                
                // The pyjamas are used up here, and the item Brother was holding is cleared.
                // Turning off MessesWithStuff stops him taking things while he heads to bed.
                readyForBed = true;
                MessesWithStuff = false;
                this.Item = null;

                // Runs as the end action of the "going to bed" line. He walks to BrotherBed in the
                // BedroomBrother room; on arrival the bed shows him tucked in and he leaves the
                // scene with InBed set.
                System.Action action = () =>
                    {
                        this.StartFindObject(((BedroomBrother)((InGame)this.Game).GetRoom("BedroomBrother")).BrotherBed, () =>
                            {
                                ((BedroomBrother)((InGame)this.Game).GetRoom("BedroomBrother")).BrotherBed.Animation.PlaySequence("BrotherInBed");
                                Game.Scene.RemoveObject(this);
                                InBed = true;
                            });
                    };

                this.SayText("I'm going to bed!", 2.0f, action);
            }
            else if (item is ComicBook)
            {
                // The comic moves from the player's hand into his, and he stops at once to read,
                // which meets the sitting-still check for pyjamas.
                this.Item = ((InGame)this.Game).Player.Item;
                ((InGame)this.Game).Player.Item = null;
                this.PlaySound("DefaultItem");
                StartReading();

                this.SayText("Cool!");
            }
        }

        public override void Interact(AdventureLib.RoomObject entity)
		{
			this.SayText("Hee hee!", 2);

            // Tickling breaks off reading until he is ready for bed, so the player has to give or
            // drop the comic again; after the pyjamas he just giggles.
            if (!readyForBed)
            {
                StartWander();
                Reading = false;
            }
		}

		protected override bool ShouldPickUp(AdventureLib.InventoryItem item)
		{
            if (item is Detergent)
            {
                // Detergent is only taken once it has stopped moving sideways and is outside any
                // container.
                return item.DX == 0 && item.Container == null;
            }
            else if (item is ComicBook)
            {
                // A comic also needs ItemInteractSeconds above 2.0. These two checks come before
                // the room check, so both items can be picked up even in the laundry room or the
                // back basement.
                return item.DX == 0 && item.Container == null && this.ItemInteractSeconds > 2.0f;
            }
            else if (this.Room is LaundryRoom || this.Room is BackRoomBasement) return false;
            else return base.ShouldPickUp(item);
		}

        protected override void ItemPickedUp(AdventureLib.InventoryItem item)
        {
            base.ItemPickedUp(item);

            // A comic he picks up himself starts reading just like one handed to him.
            if (item is ComicBook)
            {
                StartReading();
            }
        }

        private void StartReading()
        {
            // Clearing the behavior and stopping keep him in place; tickling or a failed pyjamas
            // attempt restarts wandering.
            this.Behavior = AdventureLib.EActorBehavior.None;
            this.Stop();

            Animation.PlaySequence("Read");
            Reading = true;
        }

        public override void Update(float secondsElapsed)
        {
            if (this.Item != null)
            {
                // Set before base.Update so this frame uses it: 0.6 while carrying something, 0.3
                // when empty-handed.
                this.CollisionPriority = 0.6f;
            }
            else
            {
                this.CollisionPriority = 0.3f;
            }

            base.Update(secondsElapsed);
        }
    }

    /// <summary>
    /// Kitten
    /// </summary>
    public class Kitten : AdventureLib.MovingRoomObject
    {
        /// <summary>
        /// Shared by every kitten; each meow sound has weight 1.
        /// </summary>
        private static RandomBucket<string> meowBucket = new RandomBucket<string>(PixGame.Random).Add("Meow1", 1).Add("Meow2", 1);

        /// <summary>
        /// Static and shared by all kittens: the objects they jump toward and the Yarn they bat. It
        /// must be filled from outside.
        /// </summary>
        public static List<AdventureLib.RoomObject> Targets = new List<AdventureLib.RoomObject>();

        public bool Sleeping
        {
            get;
            private set;
        }

        /// <summary>
        /// True after landing; the next jump is only chosen from this state, so a kitten never
        /// starts a new jump in mid-air.
        /// </summary>
        private bool onGround = true;

        public Kitten()
        {
            this.Animation = new PixAnimation(PixGame.Instance.GetImage("Kitten"));
            this.Animation.AddSequence("StandLeft", new int[] { 2 }, 0, false);
            this.Animation.AddSequence("JumpUpLeft", new int[] { 1 }, 0, false);
            this.Animation.AddSequence("JumpDownLeft", new int[] { 0 }, 0, false);
            this.Animation.AddMirroredSequence("StandRight", "StandLeft");
            this.Animation.AddMirroredSequence("JumpUpRight", "JumpUpLeft");
            this.Animation.AddMirroredSequence("JumpDownRight", "JumpDownLeft");

            // Downward acceleration of 11 * 11 = 121 pixel scales per second squared, presumably
            // applied by the base motion step.
            Gravity = PixGame.PixelScale * 11 * 11;

            Depth = 0.3f;
            VolumeDecayFactor = 15;
        }

        public void Sleep()
        {
            // A sleeping kitten stops moving sideways and makes no new jumps, but gravity and the
            // landing clamp still run.
            DX = 0;
            Sleeping = true;
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);

            // Hit ground?
            if (Y + height >= Room.FloorMid)
            {
                DX = 0;
                DY = 0;
                Y = Room.FloorMid - height;
                if (this.Animation.CurrentSequence.Name == "JumpDownRight") this.Animation.PlaySequence("StandRight");
                else if (this.Animation.CurrentSequence.Name == "JumpDownLeft") this.Animation.PlaySequence("StandLeft");
                onGround = true;
            }

            if (!Sleeping)
            {
                // Yarn nudging and jump choice only happen on updates where the draw is under
                // 0.05.
                if (PixGame.Random.Next() < 0.05f)
                {
                    foreach (AdventureLib.RoomObject target in Targets)
                    {
                        if (target is Yarn)
                        {
                            if ((target as Yarn).Container == null)
                            {
                                // Loose yarn within 2 pixel scales takes on the kitten's current
                                // velocity. On the ground both speeds are zero after the landing
                                // clamp, so this only pushes yarn while the kitten is in the air.
                                if (GetDistance(target) < PixGame.PixelScale * 2)
                                {
                                    target.DX += this.DX;
                                    target.DY += this.DY;
                                }
                            }
                        }
                    }

                    if (onGround)
                    {
                        //Reconsider target
                        onGround = false;

                        if (PixGame.Random.Next() < 0.5f)
                        {
                            PlaySound(meowBucket.Choose());
                        }

                        // The direction starts as a coin flip; a matching target below replaces
                        // it.
                        bool jumpRight = PixGame.Random.Next() < 0.5f;

                        foreach (AdventureLib.RoomObject target in Targets)
                        {
                            // Only targets whose bottom edge is within 2 pixel scales of the
                            // kitten's own count as on its level.
                            var d = Math.Abs(target.BoundingBox.Bottom - BoundingBox.Bottom);

                            if (d < PixGame.PixelScale * 2)
                            {
                                var dx = target.MidX - MidX;

                                // A level target under 40 * PixelScale away on either side, or
                                // in the same room, decides. The first match in Targets wins.
                                if (Math.Abs(dx) < PixGame.PixelScale * 40 || Room == target.Room)
                                {
                                    jumpRight = dx > 0;
                                    break;
                                }
                            }
                        }

                        if (jumpRight)
                        {
                            // Each speed is 13 plus a draw from Next(20), times PixelScale; a draw
                            // of 5 gives 18 * PixelScale. DY is always negative, so every jump
                            // starts upward.
                            DX = (13 + PixGame.Random.Next(20)) * PixGame.PixelScale;
                            this.Animation.PlaySequence("JumpUpRight");
                        }
                        else
                        {
                            DX = -(13 + PixGame.Random.Next(20)) * PixGame.PixelScale;
                            this.Animation.PlaySequence("JumpUpLeft");
                        }
                        DY = -(13 + PixGame.Random.Next(20)) * PixGame.PixelScale;
                    }
                }
            }

            // While falling, the jump-down sequence faces the sideways direction; a DX of exactly
            // zero counts as right.
            if (DY > 0)
            {
                if (DX < 0)
                {
                    this.Animation.PlaySequence("JumpDownLeft");
                }
                else
                {
                    this.Animation.PlaySequence("JumpDownRight");
                }
            }

            
        }
    }

    /// <summary>
    /// Neighbor
    /// </summary>
    public class Peabody : AdventureLib.Speaker
    {
        public static Peabody Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// Created in the constructor and kept in the same room as Peabody, in front of him while
        /// he mows.
        /// </summary>
        public Lawnmower Lawnmower
        {
            get;
            private set;
        }

        /// <summary>
        /// Read in the non-mowing branch of Update, so it must be assigned before he first stops
        /// mowing.
        /// </summary>
        public Sprinkler Sprinkler
        {
            get;
            set;
        }

        public bool Mowing
        {
            get;
            private set;
        }

        public override string LookAtString
        {
            get
            {
                return Lawnmower.On ? "He sure loves to mow\nhis lawn..." : "He looks kinda mad.\nOh well, serves him right!";
            }
        }

        /// <summary>
        /// Mowing is slower than walking: 6 against 15 pixel scales per second.
        /// </summary>
        private float MowSpeed = PixGame.PixelScale * 6;
        private float WalkSpeed = PixGame.PixelScale * 15;
        

        public Peabody()
        {
            Instance = this;

            this.Animation = new PixAnimation(PixGame.Instance.GetImage("Neighbor"));
            this.Animation.AddSequence("Stand", new int[] { 0 }, 0, false);
            this.Animation.AddSequence("MowLeft", new int[] { 0, 1 }, 6, true);
            this.Animation.AddMirroredSequence("MowRight", "MowLeft");
            this.Animation.AddSequence("WalkLeft", new int[] { 2, 3 }, 6, true);
            this.Animation.AddMirroredSequence("WalkRight", "WalkLeft");
            this.Animation.AddSequence("InspectLawnmowerLeft", new int[] { 4, 4, 4, 2, 2, 4, 4, 2, 2, 2, 4, 4, 2, 2, 2, 2 }, 0.5f, true);
            this.Animation.AddMirroredSequence("InspectLawnmowerRight", "InspectLawnmowerLeft");

            Depth = 0.92f;

            Name = "Mr. Peabody";

            Lawnmower = new Lawnmower();
            // Back-reference so the mower can reach its owner.
            Lawnmower.Neighbor = this;
        }

        public override void AddedToRoom()
        {
            base.AddedToRoom();

            Room.AddObject(Lawnmower);
            // Lines up the mower's bottom edge with Peabody's, because the two heights can differ.
            Lawnmower.Y = Y + (Height - Lawnmower.Height);

            // He always starts mowing leftward, with the mower placed on his left.
            MowLeft();

            UpdateLawnmower();
        }

        public override void RemovedFromRoom()
        {
            Room.RemoveObject(Lawnmower);
        }

        private void Swear()
        {
            // Stops him and faces him toward the mower; the Inspect sequence it plays puts Update
            // into the inspecting branch.
            SayText("#&*@$!", 2);

            DX = 0;

            if (MidX > Lawnmower.MidX)
            {
                Animation.PlaySequence("InspectLawnmowerLeft");
            }
            else
            {
                Animation.PlaySequence("InspectLawnmowerRight");
            }
        }

        private void MowLeft()
        {
            Mowing = true;
            DX = -MowSpeed;
            Animation.PlaySequence("MowLeft");
            Lawnmower.Animation.PlaySequence("MowLeft");
        }

        private void MowRight()
        {
            Mowing = true;
            DX = MowSpeed;
            Animation.PlaySequence("MowRight");
            Lawnmower.Animation.PlaySequence("MowRight");
        }

        private void WalkLeft()
        {
            DX = -WalkSpeed;
            Animation.PlaySequence("WalkLeft");
            Mowing = false;
        }

        private void WalkRight()
        {
            DX = WalkSpeed;
            Animation.PlaySequence("WalkRight");
            Mowing = false;
        }

        public void Sprinkle()
        {
            // This only turns him to walk right; Update keeps him heading right only while
            // Sprinkler.On is true.
            WalkRight();
        }

        private void UpdateLawnmower()
        {
            // Keeps the mower ahead of him: touching his left edge while he moves left, and
            // touching his right edge otherwise, including when he stands still.
            if (DX < 0)
            {
                Lawnmower.X = X - Lawnmower.Width;
            }
            else
            {
                Lawnmower.X = X + Width;
            }
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);

            
            // Three states in priority order: inspecting the mower, mowing, and walking. While
            // inspecting, each update has a small chance, a draw under 0.001, to swear again,
            // which replays the inspect sequence toward the mower.
            if (Animation.CurrentSequence.Name.StartsWith("Inspect"))
            {
                if (PixGame.Random.Next() < 0.001f)
                {
                    //Swear
                    Swear();
                }
            }
            else if (Mowing)
            {
                // Mowing turns around 20 pixel scales in from the room's start and 60 in from its
                // end. The mower is repositioned after any turn so it switches sides with him.
                if (X < Room.StartX + PixGame.PixelScale * 20)
                {
                    MowRight();
                }
                else if (X > Room.EndX - PixGame.PixelScale * 60)
                {
                    MowLeft();
                }

                UpdateLawnmower();
            }
            else
            {
                //Not mowing, not inspecting

                //if sprinkler off, go back to lawnmower
                if (!Sprinkler.On && Animation.CurrentSequence.Name != "WalkLeft")
                {
                    WalkLeft();
                }
                
                // While he walks, UpdateLawnmower is not called, so the mower stays where he left
                // it and these checks compare against that spot.
                if (!Sprinkler.On)
                {
                    //Sprinkler not on
                    if (!Lawnmower.On)
                    {
                        //Inspect lawnmower as it's turned off and stop near it
                        if (MidX < Lawnmower.X + PixGame.PixelScale * 4)
                        {
                            //Stop and inspect lawnmower
                            Swear();
                        }
                    }
                    else
                    {
                        if (Lawnmower.Animation.CurrentSequence.Name == "MowLeft")
                        {
                            // With the mower on, he catches it up from behind, snaps into the
                            // mowing spot beside it and resumes mowing in the mower's direction.
                            if (X < Lawnmower.X + Lawnmower.Width)
                            {
                                X = Lawnmower.X + Lawnmower.Width;
                                MowLeft();
                            }
                        }
                        else
                        {
                            if (X < Lawnmower.X - Width)
                            {
                                X = Lawnmower.X - Width;
                                MowRight();
                            }
                        }
                    }
                }
                else if (X > Sprinkler.X)
                {
                    Sprinkler.On = false;
                    ((InGame)this.Game).Player.UpdateContext();
                    WalkLeft();
                }
            }
        }
    }
}
