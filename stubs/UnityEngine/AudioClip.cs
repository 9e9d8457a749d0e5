// A stand-in for Unity, the host program: a sound clip is only its name.
namespace UnityEngine
{
    public class AudioClip
    {
        public string name { get; set; }
    }
}
