using UnityEngine;

namespace PixelEngine
{
    /// <summary>
    /// A started sound, playing through a host AudioSource.
    /// </summary>
    public class PixSoundInstance
    {
        private AudioSource source;

        public PixSoundInstance(string name, AudioSource source)
        {
            Name = name;
            this.source = source;
        }

        public string Name { get; private set; }

        public bool IsPlaying
        {
            get { return source.isPlaying; }
        }

        public float Volume
        {
            get { return source.volume; }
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
            source.UnPause();
        }

        public void SetVolume(float volume)
        {
            source.volume = volume;
        }
    }
}
