/*
 * Pairs a scene with an optional UI element. Start and Stop activate and deactivate the scene, and
 * Update advances the scene before the element. Draw paints the scene first, when DrawScene is on,
 * so the element lands on top.
 */
namespace PixelEngine
{
    /// <summary>
    /// A game state: a scene, and a UI element drawn over it.
    /// </summary>
    public class UIGameState
    {
        public UIGameState()
        {
            Scene = new PixScene();
            DrawScene = true;
        }

        public PixScene Scene { get; protected set; }

        public bool UpdateWhenPaused { get; set; }

        public bool DrawScene { get; set; }

        public UIElement Element { get; set; }

        public virtual void Start()
        {
            Scene.Activate();
        }

        public virtual void Stop()
        {
            Scene.Deactivate();
        }

        public virtual void Update(float secondsElapsed)
        {
            Scene.Update(secondsElapsed);
            Element?.Update(secondsElapsed);
        }

        public virtual void Draw()
        {
            if (DrawScene)
            {
                Scene.Draw();
            }
            Element?.Draw();
        }
    }
}
