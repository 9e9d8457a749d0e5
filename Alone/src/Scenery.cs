/*
 * Defines yard and house scenery. Fence draws one repeated image count times between optional
 * start and end caps, and it reports the full row as its width so that placement and bounds match
 * what is drawn. CoatRack is a container that is always open and has its own prompt text.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class DogHouse : SimpleObject
    {
        public DogHouse() : base("DogHouse") { }
    }

    public class FloweringTree : SimpleObject
    {
        public FloweringTree() : base("FloweringTree") { }
    }

    /// <summary>
    /// A row of count fence pieces, with the "Start" and "End" images of the same name as caps at its two ends.
    /// </summary>
    public class Fence : RoomObject
    {
        private int count;
        private PixImage startImage;
        private PixImage endImage;

        public bool DrawStart { get; set; }
        public bool DrawEnd { get; set; }

        public override float Width
        {
            get
            {
                // For example, count 3 with 8-pixel pieces and 4-pixel caps gives (24 + 4 + 4) ×
                // Scale.
                int width = count * Image.TextureWidth;
                if (DrawStart) width += startImage.TextureWidth;
                if (DrawEnd) width += endImage.TextureWidth;
                return width * Scale;
            }
        }

        public Fence(string imageName, int count)
        {
            this.count = count;
            Image = PixGame.Instance.GetImage(imageName);
            startImage = PixGame.Instance.GetImage(imageName + "Start");
            endImage = PixGame.Instance.GetImage(imageName + "End");
            DrawStart = DrawEnd = true;
        }

        public override void Draw()
        {
            float x = X;
            // DrawPiece returns the x just past the piece it drew, so the pieces sit edge to edge
            // starting at X; the end cap's returned value is not needed.
            if (DrawStart) x = DrawPiece(startImage, x);
            for (int index = 0; index < count; ++index)
            {
                x = DrawPiece(Image, x);
            }
            if (DrawEnd) DrawPiece(endImage, x);
        }

        private float DrawPiece(PixImage image, float x)
        {
            // Every piece uses the fence's depth, scale and DrawColor, so room lighting tints the
            // whole row.
            Scene.DrawImage(image, x, Y, Depth, null, DrawColor, Scale, false);
            return x + image.TextureWidth * Scale;
        }
    }

    /// <summary>An open rack the raincoat hangs on.</summary>
    public class CoatRack : ItemContainer
    {
        public CoatRack()
        {
            InitializeFromSimpleImage("CoatRack");
            Name = "Coat Rack";
            Open = true;
            ItemYOffset = 16 * PixGame.PixelScale;
        }

        public override string GetItemInteractText(InventoryItem item)
        {
            // Gives prompts such as "Put Raincoat on coat rack".
            return "Put " + item.Name + " on coat rack";
        }
    }
}
