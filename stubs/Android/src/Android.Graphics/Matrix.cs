namespace Android.Graphics
{
    /// <summary>A 2D affine transform (scale, skew, translate).</summary>
    public class Matrix : Java.Lang.Object
    {
        private float _a = 1, _b, _c, _d = 1, _tx, _ty;

        public bool IsIdentity => _a == 1 && _b == 0 && _c == 0 && _d == 1 && _tx == 0 && _ty == 0;

        public void Reset() => (_a, _b, _c, _d, _tx, _ty) = (1, 0, 0, 1, 0, 0);

        public void SetScale(float sx, float sy) => (_a, _b, _c, _d, _tx, _ty) = (sx, 0, 0, sy, 0, 0);

        public void SetScale(float sx, float sy, float px, float py) => (_a, _b, _c, _d, _tx, _ty) = (sx, 0, 0, sy, px - sx * px, py - sy * py);

        public void SetTranslate(float dx, float dy) => (_a, _b, _c, _d, _tx, _ty) = (1, 0, 0, 1, dx, dy);

        public void SetRotate(float degrees) => SetRotate(degrees, 0, 0);

        public void SetRotate(float degrees, float px, float py)
        {
            var r = degrees * MathF.PI / 180;
            var (cos, sin) = (MathF.Cos(r), MathF.Sin(r));
            (_a, _b, _c, _d) = (cos, -sin, sin, cos);
            _tx = px - cos * px + sin * py;
            _ty = py - sin * px - cos * py;
        }

        public bool PostTranslate(float dx, float dy)
        {
            _tx += dx;
            _ty += dy;
            return true;
        }

        public bool PostScale(float sx, float sy)
        {
            (_a, _b, _tx) = (_a * sx, _b * sx, _tx * sx);
            (_c, _d, _ty) = (_c * sy, _d * sy, _ty * sy);
            return true;
        }

        public bool PreTranslate(float dx, float dy)
        {
            _tx += _a * dx + _b * dy;
            _ty += _c * dx + _d * dy;
            return true;
        }

        public void MapPoints(float[] pts)
        {
            for (var i = 0; i + 1 < pts.Length; i += 2)
            {
                var (x, y) = (pts[i], pts[i + 1]);
                pts[i] = _a * x + _b * y + _tx;
                pts[i + 1] = _c * x + _d * y + _ty;
            }
        }

        public bool MapRect(RectF rect)
        {
            var pts = new[] { rect.Left, rect.Top, rect.Right, rect.Top, rect.Left, rect.Bottom, rect.Right, rect.Bottom };
            MapPoints(pts);
            rect.Set(Math.Min(Math.Min(pts[0], pts[2]), Math.Min(pts[4], pts[6])), Math.Min(Math.Min(pts[1], pts[3]), Math.Min(pts[5], pts[7])),
                     Math.Max(Math.Max(pts[0], pts[2]), Math.Max(pts[4], pts[6])), Math.Max(Math.Max(pts[1], pts[3]), Math.Max(pts[5], pts[7])));
            // Only a matrix with no rotation or skew part counts as keeping the rectangle a
            // rectangle here, so a 90 degree rotation gives false; Android's mapRect gives true
            // for it.
            return _b == 0 && _c == 0;
        }
    }
}
