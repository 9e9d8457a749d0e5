// A stand-in for Unity, the host program: plays a clip; no sound comes out.
namespace UnityEngine
{
    public class AudioSource
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1;

        public bool loop { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = true;
        }
    }
}
