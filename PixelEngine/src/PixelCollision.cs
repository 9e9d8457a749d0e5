namespace PixelEngine
{
    public static class PixelCollision
    {
        /// <summary>
        /// True when the two bounding boxes overlap.
        /// </summary>
        public static bool CheckCollision(PixEntity a, PixEntity b)
        {
            return a.BoundingBox.Intersects(b.BoundingBox);
        }
    }
}
