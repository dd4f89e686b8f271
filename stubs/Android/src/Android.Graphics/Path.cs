namespace Android.Graphics
{
    /// <summary>A path kept as its points (for bounds); nothing is rasterised.</summary>
    public partial class Path : Java.Lang.Object
    {
        private readonly List<PointF> _points = new List<PointF>();

        public Path()
        {
        }

        public Path(Path src)
        {
            _points.AddRange(src._points.Select(p => new PointF(p.X, p.Y)));
            Fill = src.Fill;
        }

        public FillType Fill { get; private set; } = FillType.Winding;

        public bool IsEmpty => _points.Count == 0;

        public void SetFillType(FillType ft) => Fill = ft;

        public FillType GetFillType() => Fill;

        public void Reset() => _points.Clear();

        public void Rewind() => _points.Clear();

        public void MoveTo(float x, float y) => _points.Add(new PointF(x, y));

        public void LineTo(float x, float y) => _points.Add(new PointF(x, y));

        public void RLineTo(float dx, float dy)
        {
            var last = _points.Count > 0 ? _points[^1] : new PointF();
            LineTo(last.X + dx, last.Y + dy);
        }

        public void QuadTo(float x1, float y1, float x2, float y2)
        {
            _points.Add(new PointF(x1, y1));
            _points.Add(new PointF(x2, y2));
        }

        public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3)
        {
            _points.Add(new PointF(x1, y1));
            _points.Add(new PointF(x2, y2));
            _points.Add(new PointF(x3, y3));
        }

        public void Close()
        {
        }

        public void AddCircle(float x, float y, float radius, Direction dir) => AddRect(x - radius, y - radius, x + radius, y + radius, dir);

        public void AddOval(RectF oval, Direction dir) => AddRect(oval, dir);

        public void AddRect(RectF rect, Direction dir) => AddRect(rect.Left, rect.Top, rect.Right, rect.Bottom, dir);

        public void AddRect(float left, float top, float right, float bottom, Direction dir)
        {
            _points.Add(new PointF(left, top));
            _points.Add(new PointF(right, bottom));
        }

        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) => AddRect(rect, dir);

        /// <summary>
        /// Android throws when radii has fewer than eight values; here radii is ignored and only
        /// the rect's corners are kept.
        /// </summary>
        public void AddRoundRect(RectF rect, float[] radii, Direction dir) => AddRect(rect, dir);

        public void AddPath(Path src) => _points.AddRange(src._points.Select(p => new PointF(p.X, p.Y)));

        public void Offset(float dx, float dy)
        {
            foreach (var p in _points)
            {
                p.Set(p.X + dx, p.Y + dy);
            }
        }

        public void Transform(Matrix matrix)
        {
            foreach (var p in _points)
            {
                var pts = new[] { p.X, p.Y };
                matrix.MapPoints(pts);
                p.Set(pts[0], pts[1]);
            }
        }

        public void Transform(Matrix matrix, Path dst)
        {
            var target = dst ?? this;
            if (target != this)
            {
                target._points.Clear();
                target._points.AddRange(_points.Select(p => new PointF(p.X, p.Y)));
            }

            target.Transform(matrix);
        }

        public void ComputeBounds(RectF bounds, bool exact)
        {
            if (_points.Count == 0)
            {
                bounds.SetEmpty();
                return;
            }

            bounds.Set(_points.Min(p => p.X), _points.Min(p => p.Y), _points.Max(p => p.X), _points.Max(p => p.Y));
        }
    }
}
