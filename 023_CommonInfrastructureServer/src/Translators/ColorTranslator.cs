/*
 * Extension methods that write a Color's red, green and blue bytes as a six-digit uppercase hex
 * string in RRGGBB order, and parse such a string back into a Color.
 */
using System;
using System.Globalization;
using Core.Framework.Extension.System;

namespace Common.Infrastructure.Server.Translators
{
	public static class ColorTranslator
	{
		public static string ToHexString(this Color color)
		{
			// X2 pads each byte to two uppercase digits, so R=10, G=255, B=0 gives "0AFF00".
			return color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
		}

		public static Color ToColor(this string stringHexColor)
		{
			// It is supposed that color will be defined in format RRGGBB.
		    var red = Byte.Parse(stringHexColor.Substring(0, 2), NumberStyles.HexNumber);
		    // Offsets 2 and 4 read the next two-character pairs. A string shorter than six
		    // characters makes Substring throw, and a non-hex pair makes Byte.Parse throw.
		    var green = Byte.Parse(stringHexColor.Substring(2, 2), NumberStyles.HexNumber);
		    var blue = Byte.Parse(stringHexColor.Substring(4, 2), NumberStyles.HexNumber);

			return Color.FromRgb(red, green, blue);
		}
	}
}
