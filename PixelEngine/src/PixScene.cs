/*
 * Keeps one scene's objects in order, tells them when the scene becomes active or inactive,
 * updates them, and draws them back to front by depth. Drawing renders nothing itself. Each
 * DrawImage or DrawText call becomes a PixDrawCommand appended to PixGame.Instance.DrawCommands in
 * screen coordinates. World positions have the camera offset subtracted.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace PixelEngine
{
    /// <summary>
    /// A list of objects that update and draw together; the running game has one active scene.
    /// </summary>
    public class PixScene
    {
        public List<PixObject> Objects { get; } = new List<PixObject>();

        public bool Active { get; private set; }

        public void Activate()
        {
            Active = true;
            // Loops run over a copy, so callbacks that add or remove objects do not disturb the
            // loop.
            foreach (PixObject obj in new List<PixObject>(Objects))
            {
                obj.AddedToGame();
            }
        }

        public void Deactivate()
        {
            foreach (PixObject obj in new List<PixObject>(Objects))
            {
                obj.RemovedFromGame();
            }
            Active = false;
        }

        public void AddObject(PixObject obj)
        {
            AddObject(obj, false);
        }

        public void AddObject(PixObject obj, bool addFirst)
        {
            // Adding an object twice is ignored; AddedToGame runs only while the scene is active.
            if (Objects.Contains(obj))
            {
                return;
            }
            obj.Scene = this;
            if (addFirst)
            {
                // The front of the list is updated first, and drawn first when depth sorting is
                // off or depths tie.
                Objects.Insert(0, obj);
            }
            else
            {
                Objects.Add(obj);
            }
            if (Active)
            {
                obj.AddedToGame();
            }
        }

        public void RemoveObject(PixObject obj)
        {
            // An object owned by another scene is removed from that scene instead.
            if (obj.Scene != null && obj.Scene != this)
            {
                obj.Scene.RemoveObject(obj);
                return;
            }
            // RemovedFromGame runs only if the object was in the list and the scene is active;
            // obj.Scene stays set.
            if (Objects.Remove(obj) && Active)
            {
                obj.RemovedFromGame();
            }
        }

        public void RemoveAllObjectsExcept(PixObject keep)
        {
            foreach (PixObject obj in new List<PixObject>(Objects))
            {
                if (obj != keep)
                {
                    RemoveObject(obj);
                }
            }
        }

        public void Update(float secondsElapsed)
        {
            foreach (PixObject obj in new List<PixObject>(Objects))
            {
                // Objects removed earlier in this pass are skipped; objects added during it wait
                // for the next pass.
                if (Objects.Contains(obj))
                {
                    obj.Update(secondsElapsed);
                }
            }
        }

        public void Draw()
        {
            List<PixObject> list = new List<PixObject>(Objects);
            if (!PixGameBase.SuppressDepthSort)
            {
                // From the back (1) to the front (0); objects without a depth count as in front.
                list = list.OrderByDescending(obj => obj is PixDrawable ? ((PixDrawable)obj).Depth : 0).ToList();
            }
            foreach (PixObject obj in list)
            {
                obj.Draw();
            }
        }

        public PixEntity CheckCollision(PixEntity entity, string typeName)
        {
            foreach (PixObject obj in Objects)
            {
                PixEntity other = obj as PixEntity;
                // Matches by the other entity's runtime class name and skips the entity itself.
                // Returns the first hit in list order, or null.
                if (other != null && other != entity && other.GetType().Name == typeName &&
                    other.BoundingBox.Intersects(entity.BoundingBox))
                {
                    return other;
                }
            }
            return null;
        }

        /// <summary>
        /// Draws the source (texture pixels; null = the whole texture) at world x, y at PixelScale.
        /// </summary>
        public void DrawImage(PixImage image, float x, float y, float depth, ref Rectangle? source, PixColor color)
        {
            DrawImage(image, x, y, depth, source, color, PixGame.PixelScale, false);
        }

        public void DrawImage(PixImage image, float x, float y, float depth, Rectangle? source, PixColor color,
            float scale, bool flip)
        {
            // A null source means the whole texture. The destination size is the source size times
            // scale. For example, a 16 by 16 source at scale 2, with x 100 and CameraX 40, lands
            // at 60 with size 32 by 32.
            Rectangle from = source ?? new Rectangle(0, 0, image.TextureWidth, image.TextureHeight);
            PixGame game = PixGame.Instance;
            Add(new PixDrawCommand
            {
                Image = image,
                Destination = new Rectangle((int)(x - game.CameraX), (int)(y - game.CameraY),
                    (int)(from.Width * scale), (int)(from.Height * scale)),
                Source = source,
                Color = color,
                Flip = flip
            });
        }

        /// <summary>
        /// Stretches the whole image over a rectangle in screen coordinates.
        /// </summary>
        public void DrawImageAbsolute(PixImage image, float depth, ref Rectangle destination, PixColor color)
        {
            // Uses the rectangle as given, with no camera offset.
            Add(new PixDrawCommand { Image = image, Destination = destination, Color = color });
        }

        public void DrawText(string text, float x, float y, float depth, PixColor color)
        {
            // World to screen: the camera offset is subtracted here.
            DrawTextAbsolute(text, x - PixGame.Instance.CameraX, y - PixGame.Instance.CameraY, depth, color);
        }

        public void DrawTextAbsolute(string text, float x, float y, float depth, PixColor color)
        {
            Add(new PixDrawCommand
            {
                Text = text,
                Destination = new Rectangle((int)x, (int)y, (int)PixText.MeasureWidth(text), (int)PixText.MeasureHeight(text)),
                Color = color
            });
        }

        private void Add(PixDrawCommand command)
        {
            // Commands pile up in call order until PixGame.Draw clears the list.
            PixGame.Instance.DrawCommands.Add(command);
        }
    }
}
