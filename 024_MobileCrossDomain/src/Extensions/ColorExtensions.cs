/*
 * Turns a color name, a hex string or a Colors enum value into ColorData, trying a name lookup
 * before hex parsing and falling back to an optional default.
 */
using dorlaTor.API;
using Mobile.CrossDomain.NewChartApi;

namespace Mobile.CrossDomain.Extensions
{
	public static class ColorExtensions
	{
		private static Color ToApiColor(this string colorString, Color defaultColor = null)
		{
			var result = Color.FromName(colorString);

			// Empty marks a failed name lookup, so the same string is retried as hex.
			if (result == Color.Empty)
				result = Color.FromHex(colorString);

			// If both attempts fail and no default is given, Empty itself is returned.
			if (result == Color.Empty && defaultColor != null)
				return defaultColor;

			return result;
		}

		private static ColorData ToColorData(this Color color)
		{
			if (color == null)
				return null;

			return new ColorData(color.A, color.R, color.G, color.B);
		}

		public static ColorData ToColorData(this string colorString, Color defaultColor = null)
		{
			return ColorExtensions.ToApiColor(colorString, defaultColor).ToColorData();
		}

		public static ColorData ToColorData(this Colors colorValue)
		{
			// The "G" format gives the enum member name, which then goes through the name lookup
			// first.
			return colorValue.ToString("G").ToColorData();
		}
	}
}
