/*
 * Lets a caller control a sound started by PixGame.StartSound, forwarding stop, pause, resume and
 * volume to its AudioSource.
 */
using UnityEngine;

namespace PixelEngine
{
    /// <summary>
    /// A started sound, playing through a host AudioSource.
    /// </summary>
    public class PixSoundInstance
    {
        private AudioSource source;

        public PixSoundInstance(AudioSource source)
        {
            this.source = source;
        }

        public void Stop()
        {
            source.Stop();
        }

        public void Pause()
        {
            source.Pause();
        }

        public void Resume()
        {
            // UnPause continues from where Pause left off.
            source.UnPause();
        }

        public void SetVolume(float volume)
        {
            source.volume = volume;
        }
    }
}
