using System.Collections.Generic;
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// Text measuring with the paint of a key. Bounds are cached per text and key in the caller's
    /// dictionary; the returned Rect is shared and must not be changed.
    /// </summary>
    public static class PaintKeyExtensions
    {
        public static Rect GetTextBounds(this PaintKey paintKey, string text, IDictionary<StringPaintKeyKey, Rect> cache)
        {
            var key = new StringPaintKeyKey(text, paintKey);
            if (cache.TryGetValue(key, out var bounds))
            {
                return bounds;
            }

            bounds = new Rect();
            PaintCache.Instance.GetImmutablePaint(in paintKey).GetTextBounds(text ?? string.Empty, 0, text?.Length ?? 0, bounds);
            cache[key] = bounds;
            return bounds;
        }

        /// <summary>
        /// The text's width with the full height of the font (ascent to descent), so every label
        /// drawn with one paint gets the same height whatever its glyphs.
        /// </summary>
        public static Rect GetMaxTextBounds(this PaintKey paintKey, string text, IDictionary<StringPaintKeyKey, Rect> cache)
        {
            var key = new StringPaintKeyKey(text, paintKey);
            if (cache.TryGetValue(key, out var bounds))
            {
                return bounds;
            }

            var paint = PaintCache.Instance.GetImmutablePaint(in paintKey);
            bounds = new Rect();
            paint.GetTextBounds(text ?? string.Empty, 0, text?.Length ?? 0, bounds);
            var fontMetrics = paint.GetFontMetrics();
            bounds.Top = System.Math.Min(bounds.Top, (int) System.Math.Floor(fontMetrics.Ascent));
            bounds.Bottom = System.Math.Max(bounds.Bottom, (int) System.Math.Ceiling(fontMetrics.Descent));
            cache[key] = bounds;
            return bounds;
        }
    }
}
