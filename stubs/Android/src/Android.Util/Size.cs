namespace Android.Util
{
    public sealed class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public override bool Equals(object obj) => obj is Size s && s.Width == Width && s.Height == Height;

        public override int GetHashCode() => HashCode.Combine(Width, Height);

        public override string ToString() => Width + "x" + Height;
    }
}
