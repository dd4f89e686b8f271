/*
 * Value type for a line style: color, width in Diu and a dash value, with value equality over all
 * three fields. Default is color (255, 0, 0), width 1 and dash 0.
 */
using Core.Framework.Extension.System;

namespace Mobile.Domain.Chart
{
    public struct LineParameters
    {
        public static LineParameters Default { get; } = new LineParameters(Color.FromRgb(255, 0, 0), 1, 0);

        public LineParameters(Color color, int widthInDiu, int dash)
        {
            Color = color;
            WidthInDiu = widthInDiu;
            Dash = dash;
        }

        public Color Color { get; }
        public int WidthInDiu { get; }
        public int Dash { get; }

        public static bool operator ==(LineParameters left, LineParameters right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(LineParameters left, LineParameters right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// This private typed Equals backs both operators and the object override, so all three
        /// agree.
        /// </summary>
        private bool Equals(LineParameters other)
        {
            return Color.Equals(other.Color) && WidthInDiu == other.WidthInDiu && Dash == other.Dash;
        }

        public override bool Equals(object obj)
        {
            if (obj is LineParameters opt)
                return Equals(opt);
            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = Color.GetHashCode();
                // Each field is folded in with multiplier 397 inside unchecked, so overflow wraps
                // instead of throwing, and equal values give equal hashes.
                hashCode = (hashCode * 397) ^ WidthInDiu;
                hashCode = (hashCode * 397) ^ Dash;
                return hashCode;
            }
        }
    }
}
