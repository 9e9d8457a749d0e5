using System.Collections.Generic;

namespace PixelEngine
{
    /// <summary>
    /// A piece of UI, drawn over the scene.
    /// </summary>
    public class UIElement
    {
        public virtual void Update(float secondsElapsed)
        {
        }

        public void Draw()
        {
            DrawContents();
        }

        protected virtual void DrawContents()
        {
        }
    }

    /// <summary>
    /// Holds other elements and passes updates and drawing to them.
    /// </summary>
    public class Dock : UIElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        public override void Update(float secondsElapsed)
        {
            foreach (UIElement child in Children)
            {
                child.Update(secondsElapsed);
            }
        }

        protected override void DrawContents()
        {
            foreach (UIElement child in Children)
            {
                child.Draw();
            }
        }
    }
}
