/*
 * Runs short-lived particles whose behaviour comes from registered types. Emit creates a particle
 * from a type plus random spread. Update moves and ages all particles and drops the expired ones.
 * Draw picks each particle's frame by its age and draws it into the current scene. All particles
 * use frames of the same image.
 */
using System.Collections.Generic;

namespace PixelEngine
{
    /// <summary>
    /// Particles of named types, drawn from frames of one image; frame sizes are in screen pixels.
    /// </summary>
    public class PixParticleSystem
    {
        private class Particle
        {
            public SimplePhysicsParticle Type;
            /// <summary>
            /// Velocities are in world units per second; Age and Life are in seconds.
            /// </summary>
            public float X, Y, DX, DY, Depth, Age, Life;
            public PixColor Color;
        }

        private PixImage image;
        private int frameWidth;
        private int frameHeight;
        /// <summary>
        /// Emit drops new particles once this many are alive.
        /// </summary>
        private int maxParticles;
        private Dictionary<string, SimplePhysicsParticle> types = new Dictionary<string, SimplePhysicsParticle>();
        private List<Particle> particles = new List<Particle>();

        public PixParticleSystem(PixImage image, int frameWidth, int frameHeight, int maxParticles)
        {
            this.image = image;
            this.frameWidth = frameWidth;
            this.frameHeight = frameHeight;
            this.maxParticles = maxParticles;
        }

        public void AddParticleType(string name, SimplePhysicsParticle particle)
        {
            types[name] = particle;
        }

        public void Emit(string name, float x, float y, float depth)
        {
            Emit(name, x, y, 0, 0, depth, PixColor.White);
        }

        public void Emit(string name, float x, float y, float depth, PixColor color)
        {
            Emit(name, x, y, 0, 0, depth, color);
        }

        /// <summary>
        /// dx, dy are added to the type's velocity.
        /// </summary>
        public void Emit(string name, float x, float y, float dx, float dy, float depth, PixColor color)
        {
            if (particles.Count >= maxParticles)
            {
                return;
            }
            // An unregistered name throws KeyNotFoundException.
            SimplePhysicsParticle type = types[name];
            particles.Add(new Particle
            {
                Type = type,
                X = x,
                Y = y,
                DX = type.DX + dx + Spread(type.VelocityRand),
                DY = type.DY + dy + Spread(type.VelocityRand),
                Depth = depth,
                Life = type.Duration + Spread(type.DurationRand),
                Color = color
            });
        }

        public void Update(float secondsElapsed)
        {
            foreach (Particle p in particles)
            {
                p.Age += secondsElapsed;
                // Gravity changes the vertical speed before the position moves, so it already
                // counts in this step.
                p.DY += p.Type.Gravity * secondsElapsed;
                p.X += p.DX * secondsElapsed;
                p.Y += p.DY * secondsElapsed;
            }
            // Expired particles are removed after the move, so none is kept past its Life.
            particles.RemoveAll(p => p.Age >= p.Life);
        }

        public void Draw()
        {
            foreach (Particle p in particles)
            {
                // part runs from 0 toward 1 over the life and picks frames evenly. For example,
                // with 4 frames at part 0.6 the index is 2; Min keeps the index in range.
                float part = p.Age / p.Life;
                int[] frames = p.Type.Frames;
                int frame = frames[System.Math.Min(frames.Length - 1, (int)(part * frames.Length))];
                // PixColor is a struct, so fading this copy leaves the particle's stored color
                // unchanged.
                PixColor color = p.Color;
                if (p.Type.Fade)
                {
                    color.A *= 1 - part;
                }
                PixGame.Instance.Scene.DrawImage(image, p.X, p.Y, p.Depth,
                    PixAnimation.GetFrameRectangle(image, frameWidth, frameHeight, frame), color, PixGame.PixelScale, false);
            }
        }

        private static float Spread(float amount)
        {
            // Next() is in [0, 1), so this is in [-amount, amount).
            return (PixGameBase.Random.Next() * 2 - 1) * amount;
        }
    }
}
