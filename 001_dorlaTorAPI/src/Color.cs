using System;
using System.Globalization;

namespace dorlaTor.API
{
    /// <summary>
    /// An ARGB color. Colors compare by value, and null is a valid "no color" for the control
    /// properties that default to it. FromName and FromHex give Empty for input they cannot read.
    /// </summary>
    public class Color
    {
        /// <summary>
        /// Fully transparent black, the result of a failed FromName or FromHex.
        /// </summary>
        public static readonly Color Empty = new Color(0, 0, 0, 0);

        public static readonly Color Transparent = FromName("Transparent");

        public static readonly Color Green = FromName("Green");

        private Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        /// <summary>
        /// Known color names, any case, for example "Green" or "transparent".
        /// </summary>
        public static Color FromName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return Empty;
            }

            var knownColor = System.Drawing.Color.FromName(name.Trim());

            if (!knownColor.IsKnownColor)
            {
                return Empty;
            }

            return new Color(knownColor.A, knownColor.R, knownColor.G, knownColor.B);
        }

        /// <summary>
        /// "#RRGGBB" (opaque) or "#AARRGGBB"; the '#' may be left out.
        /// </summary>
        public static Color FromHex(string hex)
        {
            if (hex == null)
            {
                return Empty;
            }

            var digits = hex.Trim().TrimStart('#');

            if ((digits.Length != 6 && digits.Length != 8) ||
                !uint.TryParse(digits, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var argb))
            {
                return Empty;
            }

            if (digits.Length == 6)
            {
                argb |= 0xFF000000;
            }

            return new Color((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        public override bool Equals(object obj)
        {
            return obj is Color color && A == color.A && R == color.R && G == color.G && B == color.B;
        }

        public override int GetHashCode()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }

        public static bool operator ==(Color left, Color right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            return !ReferenceEquals(left, null) && left.Equals(right);
        }

        public static bool operator !=(Color left, Color right)
        {
            return !(left == right);
        }

        public override string ToString()
        {
            return $"#{A:X2}{R:X2}{G:X2}{B:X2}";
        }
    }
}
