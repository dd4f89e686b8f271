namespace Android.Graphics
{
    public sealed class RectF : Java.Lang.Object
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public RectF()
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            Set(left, top, right, bottom);
        }

        public RectF(Rect r)
            : this(r.Left, r.Top, r.Right, r.Bottom)
        {
        }

        public RectF(RectF r)
            : this(r.Left, r.Top, r.Right, r.Bottom)
        {
        }

        public bool IsEmpty => Left >= Right || Top >= Bottom;

        public float Width() => Right - Left;

        public float Height() => Bottom - Top;

        public float CenterX() => (Left + Right) * 0.5f;

        public float CenterY() => (Top + Bottom) * 0.5f;

        public void Set(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public void Set(RectF src) => Set(src.Left, src.Top, src.Right, src.Bottom);

        public void Set(Rect src) => Set(src.Left, src.Top, src.Right, src.Bottom);

        public void SetEmpty() => Set(0, 0, 0, 0);

        public void Offset(float dx, float dy) => Set(Left + dx, Top + dy, Right + dx, Bottom + dy);

        public void Inset(float dx, float dy) => Set(Left + dx, Top + dy, Right - dx, Bottom - dy);

        public bool Contains(float x, float y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;

        /// <summary>
        /// Math.Round rounds halves to even, so 2.5 becomes 2, whereas Android rounds halves up and
        /// gives 3.
        /// </summary>
        public void Round(Rect dst) => dst.Set((int)Math.Round(Left), (int)Math.Round(Top), (int)Math.Round(Right), (int)Math.Round(Bottom));

        public override string ToString() => $"RectF({Left}, {Top}, {Right}, {Bottom})";
    }
}
