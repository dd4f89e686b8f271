/*
 * Gets cached text paints from a PaintCache. PaintFactory builds the key from a color and, in the
 * second overload, an explicit text size.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axises;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class PaintCacheTextExtensions
	{
		public static Paint GetImmutableTextPaint(this PaintCache paintCache, Color color)
		{
			PaintKey paintKey = PaintFactory.CreateForText(color);

			return paintCache.GetImmutablePaint(paintKey);
		}

		public static Paint GetImmutableTextPaint(this PaintCache paintCache, Color color, float textSize)
		{
			PaintKey paintKey = PaintFactory.CreateForText(color, textSize);

			return paintCache.GetImmutablePaint(paintKey);
		}
	}
}
