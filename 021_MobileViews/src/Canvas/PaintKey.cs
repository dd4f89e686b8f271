/*
 * An immutable description of how to paint a shape: colour, stroke width, fill mode,
 * anti-aliasing, text size, and an optional line pattern and cap. It has value equality and
 * hashing over all seven properties, so identical styles compare equal.
 */
using Core.Framework.Extension.System;

namespace Mobile.Views.Canvas
{
    public readonly struct PaintKey
    {
        public Color Color { get; }
        public float StrokeWidth { get; }
        public FillType FillType { get; }
        public bool AntiAlias { get; }
        public float TextSize { get; }
        public LineType? LineType { get; }
        public Cap? Cap { get; }

        /// <summary>
        /// By default the stroke width and text size are 0, the fill mode is Stroke, anti-aliasing
        /// is on, and there is no line pattern or cap.
        /// </summary>
        public PaintKey(Color color, float strokeWidth = 0, FillType fillType = FillType.Stroke,
            bool antiAlias = true, float textSize = 0,
            LineType? lineType = default, Cap? cap = default)
        {
            Color = color;
            StrokeWidth = strokeWidth;
            FillType = fillType;
            AntiAlias = antiAlias;
            TextSize = textSize;
            LineType = lineType;
            Cap = cap;
        }

        private bool Equals(PaintKey other)
        {
            // The nullable LineType compares through LineType's element-wise pattern equality when
            // both sides have a value, and two missing values are equal.
            return Color.Equals(other.Color) &&
                   StrokeWidth.Equals(other.StrokeWidth) &&
                   FillType == other.FillType &&
                   AntiAlias == other.AntiAlias &&
                   TextSize.Equals(other.TextSize) &&
                   LineType.Equals(other.LineType) &&
                   Cap == other.Cap;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is PaintKey other && Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash is seeded from the colour's Hex value and mixed with every property in
                // the same order that Equals compares them.
                int hashCode = Color.Hex;
                hashCode = (hashCode * 397) ^ StrokeWidth.GetHashCode();
                hashCode = (hashCode * 397) ^ (int) FillType;
                hashCode = (hashCode * 397) ^ AntiAlias.GetHashCode();
                hashCode = (hashCode * 397) ^ TextSize.GetHashCode();
                // A missing LineType or Cap hashes to 0, and a present one uses the wrapped
                // value's own hash.
                hashCode = (hashCode * 397) ^ LineType.GetHashCode();
                hashCode = (hashCode * 397) ^ Cap.GetHashCode();
                return hashCode;
            }
        }
    }
}
