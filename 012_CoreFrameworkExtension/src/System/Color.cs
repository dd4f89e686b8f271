/*
 * An immutable 32-bit ARGB color packed into Hex, with alpha, red, green and blue taken from the
 * highest byte down; each channel property extracts its byte by shifting. Equality and hashing use
 * Hex alone, so default(Color) equals Empty.
 */
using System;

namespace Core.Framework.Extension.System
{
    public struct Color : IEquatable<Color>
    {
        public static readonly Color Empty = FromArgb(0, 0, 0, 0);

        public byte A
        {
            get
            {
                // The arithmetic shift keeps sign bits, but the byte cast drops them: a Hex of
                // -65536 gives A 255, R 255, G 0 and B 0.
                return (byte)(Hex >> 24);
            }
        }

        public byte R
        {
            get
            {
                return (byte)(Hex >> 16);
            }
        }

        public byte G
        {
            get
            {
                return (byte)(Hex >> 8);
            }
        }

        public byte B
        {
            get
            {
                return (byte)Hex;
            }
        }

        public int Hex
        {
            get;
        }

        private Color(int hex) : this()
        {
            Hex = hex;
        }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            // Shifts are not overflow-checked and the parts never overlap, so the sum always stays
            // in int range; an alpha of 128 or more makes Hex negative.
            return new Color(checked((a << 24) + (r << 16) + (g << 8) + b));
        }

        public static Color FromRgb(byte r, byte g, byte b)
        {
            return FromArgb(255, r, g, b);
        }

        public static Color FromHex(long hex)
        {
            // Values up to 0xFFFFFF are read as RGB and get alpha 255 added, so 0xFF0000 becomes
            // -65536, opaque red. Larger values are read as carrying their own alpha, which means
            // a zero alpha with a nonzero color cannot be expressed here.
            return new Color((hex > 16777215L ? 0 : -16777216) + (int)hex);
        }

        public static Color FromRgb(byte rAndGAndB)
        {
            return FromArgb(255, rAndGAndB, rAndGAndB, rAndGAndB);
        }

        public static bool operator ==(Color color1, Color color2)
        {
            return color1.Hex == color2.Hex;
        }

        public static bool operator !=(Color color1, Color color2)
        {
            return !(color1 == color2);
        }

        public static bool Equals(Color color1, Color color2)
        {
            return color1 == color2;
        }

        public bool Equals(Color color)
        {
            return this == color;
        }

        public override bool Equals(object o)
        {
            return o is Color && this == (Color)o;
        }

        public override int GetHashCode()
        {
            return this.Hex;
        }

        public override string ToString()
        {
            return string.Format("({0},{1},{2},{3})", (object)this.A, (object)this.R, (object)this.G, (object)this.B);
        }
    }
}
