// A stand-in for Unity, the host program: the platform the game runs on (never Android here).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android,
        LinuxPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }
    }
}
