namespace Android.Graphics
{
    /// <summary>
    /// Equality here is by reference, whereas Android's Point compares X and Y.
    /// </summary>
    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;

        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public void Set(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override string ToString() => $"Point({X}, {Y})";
    }
}
