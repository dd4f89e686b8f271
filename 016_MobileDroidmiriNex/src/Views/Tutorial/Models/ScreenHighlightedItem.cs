namespace Mobile.Droid.miriNex.Views.Tutorial.Models
{
    /// <summary>
    /// A frame in the tutorial overlay's own pixel coordinates.
    /// </summary>
    public class ScreenHighlightedItem
    {
        public ScreenHighlightedItem(int x, int y, int width, int height, int frameImageId)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            FrameImageId = frameImageId;
        }

        public int X { get; }

        public int Y { get; }

        public int Width { get; }

        public int Height { get; }

        public int FrameImageId { get; }

        /// <summary>
        /// True for a point inside the frame, its left and top edges included.
        /// </summary>
        public bool Contains(float x, float y)
        {
            return x >= X && x < X + Width && y >= Y && y < Y + Height;
        }
    }
}
