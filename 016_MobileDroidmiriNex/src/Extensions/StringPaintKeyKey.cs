using System;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// Key of a measured text: the text and the paint it is measured with. Equal texts drawn with
    /// equal paints have equal keys, so their bounds can be cached.
    /// </summary>
    public readonly struct StringPaintKeyKey : IEquatable<StringPaintKeyKey>
    {
        public StringPaintKeyKey(string text, PaintKey paintKey)
        {
            Text = text;
            PaintKey = paintKey;
        }

        public string Text { get; }

        public PaintKey PaintKey { get; }

        public bool Equals(StringPaintKeyKey other)
        {
            return string.Equals(Text, other.Text, StringComparison.Ordinal) && PaintKey.Equals(other.PaintKey);
        }

        public override bool Equals(object obj)
        {
            return obj is StringPaintKeyKey other && Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return ((Text?.GetHashCode() ?? 0) * 397) ^ PaintKey.GetHashCode();
            }
        }
    }
}
