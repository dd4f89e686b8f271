namespace Android.Graphics
{
    /// <summary>
    /// Equality here is by reference, whereas Android's PointF compares X and Y.
    /// </summary>
    public class PointF : Java.Lang.Object
    {
        public float X;
        public float Y;

        public PointF()
        {
        }

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public void Set(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float Length() => MathF.Sqrt(X * X + Y * Y);

        public override string ToString() => $"PointF({X}, {Y})";
    }
}
