/*
 * A television that shows a flickering animation, plays a channel or static sound, and reports a
 * light level from its current frame. ResetTV matches animation and sound to the On and Broken
 * flags, and Interact, TurnOn and AddedToGame all call it. Channel sounds are cached per channel
 * and paused when switching, so a revisited channel resumes, while static is started fresh and
 * stopped. Switching the TV off while dad is awake sets his channel-change timer, so the Dad
 * property must be assigned before Interact.
 */
using System;
using System.Collections.Generic;
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class TV : InteractableEntity
    {
        private PixSoundInstance tvSound;
        private string lastChannel;

        /// <summary>
        /// Set by the constructor, so it refers to the most recently created TV.
        /// </summary>
        public static TV Instance { get; private set; }

        private bool broken;

        public bool Broken
        {
            get { return broken; }
            private set { broken = value; }
        }

        private Dad dad;

        public Dad Dad
        {
            get { return dad; }
            set { dad = value; }
        }

        private bool on;

        public bool On
        {
            get { return on; }
            private set { on = value; }
        }

        public override string ActionString
        {
            get
            {
                return On ? "Turn TV Off" : "Turn TV On";
            }
        }

        /// <summary>
        /// Frame 1 gives half light, frame 2 full light and frame 0 none, so the flicker sequences
        /// make the light vary; a TV that is off always gives 0.
        /// </summary>
        public float LightLevel
        {
            get
            {
                if (!On)
                {
                    return 0;
                }
                else
                {
                    int frame = Animation.CurrentSequence.Frames[Animation.CurrentFrame];
                    if (frame == 1)
                    {
                        return .5f;
                    }
                    else if (frame == 2)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }



        /// <summary>
        /// Holds one sound instance per channel name once that channel has started, so returning to
        /// a channel resumes it.
        /// </summary>
        Dictionary<string, PixSoundInstance> channelSounds = new Dictionary<string, PixSoundInstance>();

        public TV()
        {
            Instance = this;
            Animation = new PixAnimation(PixGame.Instance.GetImage("TV"));
            // Play cycles through frames 0 to 2 and can reach full light.
            Animation.AddSequence("Play", new int[] { 0, 2, 1, 2, 1, 2, 0, 1, 2, 2, 1, 0, 2, 2, 2, 1, 0, 1, 1 }, 3, true);
            // Broken uses only frames 0 and 1, so a broken TV never gives more than half light.
            Animation.AddSequence("Broken", new int[] { 0, 1, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0, 0, 1, 1, 1, 0, 0, 0, 1, 1 }, 6, true);
            Animation.AddSequence("Off", new int[] { 0 });
            Broken = false;
            // The TV starts on; AddedToGame's ResetTV then starts its sound without a click.
            On = true;
        }

        public override void Interact(RoomObject entity)
        {
            base.Interact(entity);
            On = !On;
            // Turning it off while dad is awake sets his ChangeChannelSeconds to .8.
            if (!On && !dad.Sleeping)
            {
                dad.ChangeChannelSeconds = .8f;
            }
            ResetTV(true);
        }

        public void TurnOn()
        {
            On = true;
            ResetTV(true);
        }

        public override void AddedToGame()
        {
            base.AddedToGame();
            ResetTV(false);
        }

        public override void RemovedFromGame()
        {
            base.RemovedFromGame();
            if (tvSound != null)
            {
                // A channel sound is paused rather than stopped, and channelSounds still holds it,
                // so the channel can resume later. Static is started fresh, so it is stopped.
                if (Broken)
                {
                    tvSound.Stop();
                }
                else
                {
                    tvSound.Pause();
                }
                tvSound = null;
            }
        }

        /// <summary>
        /// Only the flag changes here; the static and the broken animation appear at the next
        /// ResetTV.
        /// </summary>
        public void Break()
        {
            Broken = true;
        }

        public void ResetTV(bool playSound)
        {
            // The previous sound is silenced before a new one is chosen: static is stopped, while
            // a cached channel is paused so it can resume later.
            if (tvSound != null)
            {
                if (Broken)
                {
                    tvSound.Stop();
                }
                else
                {
                    tvSound.Pause();
                }
            }

            if (On)
            {
                if (Broken)
                {
                    tvSound = PixGame.Instance.StartSound("Static", true);
                    Animation.PlaySequence("Broken");
                }
                else
                {
                    Animation.PlaySequence("Play");
                    string channel;
                    // Redraws from the three equally weighted channels until the result differs
                    // from the last one, so every reset changes channel. The loop needs at least
                    // two distinct channels to end.
                    do
                    {
                        channel = channelBucket.Choose();
                    } while (channel == lastChannel);
                    lastChannel = channel;
                    if (channelSounds.ContainsKey(channel))
                    {
                        tvSound = channelSounds[channel];
                        tvSound.Resume();
                    }
                    else
                    {
                        tvSound = PixGame.Instance.StartSound(channel, true);
                        channelSounds[channel] = tvSound;
                    }
                }
                // Volume is applied straight away; Update keeps it matched every frame afterwards.
                tvSound.SetVolume(Volume);
            }
            else
            {
                Animation.PlaySequence("Off");
            }
            // AddedToGame passes false, so re-entering the room restores the TV without a click.
            if (playSound)
            {
                PlaySound("Click");
            }
        }
        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            // Makes the sound follow the entity's Volume each frame.
            if (tvSound != null)
            {
                tvSound.SetVolume(Volume);
            }
        }

        /// <summary>
        /// A static field, so every TV shares one bucket. Each channel name is also the sound name
        /// passed to StartSound.
        /// </summary>
        static RandomBucket<string> channelBucket = new RandomBucket<string>(PixGame.Random).Add("TVNews", 1).Add("TVSitcom", 1).Add("TVAd", 1);

    }
}
