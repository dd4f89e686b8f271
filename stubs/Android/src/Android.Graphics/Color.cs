using System.Globalization;

namespace Android.Graphics
{
    /// <summary>A packed ARGB colour.</summary>
    public struct Color : IEquatable<Color>
    {
        private uint _argb;

        public Color(int argb)
        {
            _argb = unchecked((uint)argb);
        }

        public Color(byte r, byte g, byte b)
            : this(r, g, b, (byte)255)
        {
        }

        public Color(byte r, byte g, byte b, byte a)
        {
            _argb = ((uint)a << 24) | ((uint)r << 16) | ((uint)g << 8) | b;
        }

        public Color(int r, int g, int b)
            : this((byte)r, (byte)g, (byte)b, (byte)255)
        {
        }

        public Color(int r, int g, int b, int a)
            : this((byte)r, (byte)g, (byte)b, (byte)a)
        {
        }

        public byte A
        {
            get => (byte)(_argb >> 24);
            set => _argb = (_argb & 0x00FFFFFF) | ((uint)value << 24);
        }

        public byte R => (byte)(_argb >> 16);

        public byte G => (byte)(_argb >> 8);

        public byte B => (byte)_argb;

        public static Color Transparent => new Color(0);

        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public static Color Red => new Color(unchecked((int)0xFFFF0000));

        public static Color Green => new Color(unchecked((int)0xFF00FF00));

        public static Color Blue => new Color(unchecked((int)0xFF0000FF));

        public static Color Gray => new Color(unchecked((int)0xFF888888));

        public static Color DarkGray => new Color(unchecked((int)0xFF444444));

        public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));

        public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));

        public int ToArgb() => unchecked((int)_argb);

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        public static int GetAlphaComponent(int color) => (color >> 24) & 0xFF;

        public static int GetRedComponent(int color) => (color >> 16) & 0xFF;

        public static int GetGreenComponent(int color) => (color >> 8) & 0xFF;

        public static int GetBlueComponent(int color) => color & 0xFF;

        /// <summary>#RGB, #ARGB, #RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            // Unlike Android's parseColor, this accepts the short forms #RGB and #ARGB by doubling
            // each digit, so "#F00" gives 0xFFFF0000, and it trims surrounding spaces; a colour
            // name such as "red", which Android maps to a colour, throws here.
            if (TryParse(colorString, out var color))
            {
                return color;
            }

            throw new Java.Lang.IllegalArgumentException("Unknown color: " + colorString);
        }

        /// <summary>Parses #RGB, #ARGB, #RRGGBB or #AARRGGBB.</summary>
        public static bool TryParse(string text, out Color color)
        {
            color = Transparent;
            var s = text?.Trim();
            if (string.IsNullOrEmpty(s) || s[0] != '#' || !uint.TryParse(s.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v))
            {
                return false;
            }

            switch (s.Length - 1)
            {
                case 3:
                    v = 0xF000 | v;
                    goto case 4;
                case 4:
                    v = ((v >> 12 & 0xF) * 0x11u << 24) | ((v >> 8 & 0xF) * 0x11u << 16) | ((v >> 4 & 0xF) * 0x11u << 8) | ((v & 0xF) * 0x11u);
                    break;
                case 6:
                    v |= 0xFF000000;
                    break;
                case 8:
                    break;
                default:
                    return false;
            }

            color = new Color(unchecked((int)v));
            return true;
        }

        public static implicit operator int(Color color) => color.ToArgb();

        public static bool operator ==(Color left, Color right) => left._argb == right._argb;

        public static bool operator !=(Color left, Color right) => left._argb != right._argb;

        public bool Equals(Color other) => _argb == other._argb;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => (int)_argb;

        public override string ToString() => $"Color [A={A}, R={R}, G={G}, B={B}]";
    }
}
