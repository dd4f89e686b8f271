namespace Android.Graphics
{
    public sealed class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Set(left, top, right, bottom);
        }

        /// <summary>
        /// A null source throws here, whereas Android's copy constructor gives an all-zero
        /// rectangle.
        /// </summary>
        public Rect(Rect r)
            : this(r.Left, r.Top, r.Right, r.Bottom)
        {
        }

        public bool IsEmpty => Left >= Right || Top >= Bottom;

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        /// <summary>
        /// Integer division rounds toward zero, so here and in CenterY negative edges can give
        /// another middle than Android, which rounds down: Left -3, Right 0 gives -1 here and -2 on
        /// Android.
        /// </summary>
        public int CenterX() => (Left + Right) / 2;

        public int CenterY() => (Top + Bottom) / 2;

        public float ExactCenterX() => (Left + Right) * 0.5f;

        public float ExactCenterY() => (Top + Bottom) * 0.5f;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public void Set(Rect src) => Set(src.Left, src.Top, src.Right, src.Bottom);

        public void SetEmpty() => Set(0, 0, 0, 0);

        public void Offset(int dx, int dy) => Set(Left + dx, Top + dy, Right + dx, Bottom + dy);

        public void OffsetTo(int newLeft, int newTop) => Offset(newLeft - Left, newTop - Top);

        public void Inset(int dx, int dy) => Set(Left + dx, Top + dy, Right - dx, Bottom - dy);

        public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;

        public bool Intersects(int left, int top, int right, int bottom) => Left < right && left < Right && Top < bottom && top < Bottom;

        public bool Intersect(Rect r)
        {
            if (!Intersects(r.Left, r.Top, r.Right, r.Bottom))
            {
                return false;
            }

            Set(Math.Max(Left, r.Left), Math.Max(Top, r.Top), Math.Min(Right, r.Right), Math.Min(Bottom, r.Bottom));
            return true;
        }

        public void Union(Rect r)
        {
            if (r.IsEmpty)
            {
                return;
            }

            if (IsEmpty)
            {
                Set(r);
                return;
            }

            Set(Math.Min(Left, r.Left), Math.Min(Top, r.Top), Math.Max(Right, r.Right), Math.Max(Bottom, r.Bottom));
        }

        public override bool Equals(object obj) => obj is Rect r && r.Left == Left && r.Top == Top && r.Right == Right && r.Bottom == Bottom;

        public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);

        public override string ToString() => $"Rect({Left}, {Top} - {Right}, {Bottom})";
    }
}
