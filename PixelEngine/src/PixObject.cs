namespace PixelEngine
{
    /// <summary>
    /// Anything that lives in a scene: it updates and draws each frame.
    /// </summary>
    public class PixObject
    {
        public PixScene Scene { get; set; }

        public virtual void Update(float secondsElapsed)
        {
        }

        public virtual void Draw()
        {
        }

        public virtual void AddedToGame()
        {
        }

        public virtual void RemovedFromGame()
        {
        }
    }
}
