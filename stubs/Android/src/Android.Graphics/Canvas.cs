/*
 * Only Translate and the save/restore depth have any effect here. Rotate, Scale, Concat, clipping
 * and every draw call except text are ignored, while Android applies them to its matrix, clip and
 * pixels.
 */
namespace Android.Graphics
{
    /// <summary>A canvas that draws nowhere: it keeps its size, the save/restore depth and the translation, and tells who listens what text went where.</summary>
    public class Canvas : Java.Lang.Object
    {
        private int _saveCount = 1;
        private readonly Stack<(float X, float Y)> _saved = new Stack<(float X, float Y)>();
        private float _dx;
        private float _dy;

        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
            SetBitmap(bitmap);
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int Density { get; set; }

        public int SaveCount => _saveCount;

        public bool IsHardwareAccelerated => false;

        public void SetBitmap(Bitmap bitmap)
        {
            Width = bitmap?.Width ?? 0;
            Height = bitmap?.Height ?? 0;
        }

        /// <summary>The view being drawn on it (View.Draw sets it); the stand-in's own.</summary>
        public Android.Views.View DrawingView { get; set; }

        /// <summary>Told of each text drawn: the view drawing it, the text and the middle of where it went (translation applied); the stand-in's own, for the device.</summary>
        public Action<Android.Views.View, string, float, float> TextDrawn { get; set; }

        public int Save()
        {
            _saved.Push((_dx, _dy));
            return _saveCount++;
        }

        public int SaveLayer(RectF bounds, Paint paint) => Save();

        public int SaveLayer(float left, float top, float right, float bottom, Paint paint) => Save();

        public void Restore()
        {
            if (_saveCount <= 1)
            {
                throw new Java.Lang.IllegalStateException("Underflow in restore - more restores than saves");
            }

            _saveCount--;
            (_dx, _dy) = _saved.Pop();
        }

        public void RestoreToCount(int saveCount)
        {
            // Counts below 1 are clamped to 1 here and unwind every save, whereas Android throws
            // IllegalArgumentException for a count below 1.
            while (_saveCount > Math.Max(1, saveCount))
                Restore();
        }

        public void Translate(float dx, float dy)
        {
            _dx += dx;
            _dy += dy;
        }

        /// <summary>
        /// These do nothing here, unlike Android. As a result, the positions that Drawn reports
        /// include only the translation, never rotation or scale.
        /// </summary>
        public void Rotate(float degrees)
        {
        }

        public void Rotate(float degrees, float px, float py)
        {
        }

        public void Scale(float sx, float sy)
        {
        }

        public void Scale(float sx, float sy, float px, float py)
        {
        }

        public void Concat(Matrix matrix)
        {
        }

        /// <summary>
        /// Clipping is ignored and always returns true, while Android returns false once the clip
        /// becomes empty.
        /// </summary>
        public bool ClipRect(Rect rect) => true;

        public bool ClipRect(RectF rect) => true;

        public bool ClipRect(float left, float top, float right, float bottom) => true;

        public bool ClipRect(int left, int top, int right, int bottom) => true;

        public bool ClipPath(Path path) => true;

        public bool GetClipBounds(Rect bounds)
        {
            // This gives the whole bitmap, ignoring clip and translation. Android gives the clip
            // in local coordinates instead.
            bounds.Set(0, 0, Width, Height);
            return Width > 0 && Height > 0;
        }

        public void DrawColor(Color color)
        {
        }

        public void DrawColor(Color color, PorterDuff.Mode mode)
        {
        }

        public void DrawPaint(Paint paint)
        {
        }

        public void DrawRect(RectF rect, Paint paint)
        {
        }

        public void DrawRect(Rect r, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint)
        {
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawLines(float[] pts, Paint paint)
        {
        }

        public void DrawPoint(float x, float y, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawOval(RectF oval, Paint paint)
        {
        }

        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint) => Drawn(text, x, y, paint);

        public void DrawText(string text, int start, int end, float x, float y, Paint paint) => Drawn(text?.Substring(start, end - start), x, y, paint);

        public void DrawText(char[] text, int index, int count, float x, float y, Paint paint) => Drawn(text == null ? null : new string(text, index, count), x, y, paint);

        public void DrawText(Java.Lang.ICharSequence text, int start, int end, float x, float y, Paint paint) => Drawn(text?.ToString().Substring(start, end - start), x, y, paint);

        /// <summary>x is where the paint's alignment puts the text, y its baseline.</summary>
        private void Drawn(string text, float x, float y, Paint paint)
        {
            if (TextDrawn == null || string.IsNullOrEmpty(text))
                return;
            var width = paint?.MeasureText(text) ?? 0;
            var left = paint?.TextAlign == Paint.Align.Center ? x - width / 2 : paint?.TextAlign == Paint.Align.Right ? x - width : x;
            var middle = y + ((paint?.Ascent() ?? 0) + (paint?.Descent() ?? 0)) / 2;
            TextDrawn(DrawingView, text, _dx + left + width / 2, _dy + middle);
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
        {
        }
    }
}
