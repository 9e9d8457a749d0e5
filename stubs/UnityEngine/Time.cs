// A stand-in for Unity, the host program: the frame time, set by the host program stand-in.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; set; }
    }
}
