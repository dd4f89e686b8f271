/*
 * Gets cached fill-style paints from a PaintCache. Each public overload works out a color, and
 * optionally a width and line type. It then calls the private overload, which builds a PaintKey
 * with fill type Fill, anti-aliasing off and text size zero, and looks that key up in the cache.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Views.Canvas;
using LineType = Mobile.Views.Canvas.LineType;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class PaintCacheFillExtensions
	{
		/// <summary>
		/// Calls with the same color, width and line type build equal key arguments for the cache
		/// lookup.
		/// </summary>
		private static Paint GetImmutableFillPaint(this PaintCache paintCache, Color color, float stokeWidth, LineType? type = null)
		{
			PaintKey paintKey = new PaintKey(color: color.ToPclColor(), strokeWidth: stokeWidth, fillType: FillType.Fill, antiAlias: false, textSize: 0f, lineType: type);

			return paintCache.GetImmutablePaint(paintKey);
		}

		public static Paint GetImmutableFillPaint(this PaintCache paintCache, int colorId, float strokeWidth)
		{
			Color color = colorId.ColorFromResourceId();
			return paintCache.GetImmutableFillPaint(color, strokeWidth);
		}

		public static Paint GetImmutableFillPaint(this PaintCache paintCache, Color color)
		{
			// The width is zero here and in the resource-id overload. The stroke helpers instead
			// fall back to the default line width in pixels.
			return paintCache.GetImmutableFillPaint(color, 0);
		}

		public static Paint GetImmutableFillPaint(this PaintCache paintCache, LineParameters lineParameters)
		{
			return paintCache.GetImmutableFillPaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType);
		}

		public static Paint GetImmutableFillPaint(this PaintCache paintCache, int colorId)
		{
			Color color = colorId.ColorFromResourceId();
			return paintCache.GetImmutableFillPaint(color, 0);
		}
	}
}
