namespace PixelEngine
{
    /// <summary>
    /// A particle type: its frames, life, start velocity, gravity and whether it fades out.
    /// </summary>
    public class SimplePhysicsParticle
    {
        public int[] Frames { get; set; }

        public float Duration { get; set; }

        public float DurationRand { get; set; }

        public float DX { get; set; }

        public float DY { get; set; }

        public float VelocityRand { get; set; }

        public float Gravity { get; set; }

        public bool Fade { get; set; }
    }
}
