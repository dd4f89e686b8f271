/*
 * Gets cached stroke-style paints from a PaintCache. Each builds a PaintKey with fill type Stroke
 * and text size zero from a color, a width, an optional line type and an anti-alias flag.
 * Overloads fill in what the caller leaves out: the width falls back to the default line width in
 * pixels and the line type to null. Anti-aliasing stays off except in the AntiAliased variants and
 * the rectangle helper. Color resource ids are turned into colors before the lookup.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Views.Canvas;
using LineType = Mobile.Views.Canvas.LineType;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class PaintCacheStrokeExtensions
	{
		public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, float stokeWidth, LineType? lineType, bool antiAlias)
		{
			PaintKey paintKey = new PaintKey(color: color.ToPclColor(), strokeWidth: stokeWidth, fillType: FillType.Stroke, antiAlias: antiAlias, textSize: 0f, lineType: lineType);

			return paintCache.GetImmutablePaint(paintKey);
		}

		/// <summary>
		/// Uses the default width with the caller's line type and anti-aliasing off. It builds the
		/// same key arguments as GetImmutableStrokePaint(color, GetDefaultLineWidth(), lineType,
		/// false).
		/// </summary>
		public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, LineType? lineType)
		{
			PaintKey paintKey = new PaintKey(color: color.ToPclColor(), strokeWidth: GetDefaultLineWidth(), fillType: FillType.Stroke, antiAlias: false, textSize: 0f, lineType: lineType);

			return paintCache.GetImmutablePaint(paintKey);
		}

		/// <summary>
		/// Default-width stroke with anti-aliasing on and no line type argument passed to the key.
		/// </summary>
		public static Paint GetImmutableStrokeRectanglePaint(this PaintCache paintCache, Color color)
		{
			PaintKey paintKey = new PaintKey(color: color.ToPclColor(), strokeWidth: GetDefaultLineWidth(), fillType: FillType.Stroke, antiAlias: true, textSize: 0f);

			return paintCache.GetImmutablePaint(paintKey);
		}

		public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, float stokeWidth)
		{
			return paintCache.GetImmutableStrokePaint(color, stokeWidth, null, false);
		}

		public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color)
		{
			return paintCache.GetImmutableStrokePaint(color, GetDefaultLineWidth());
		}

		public static Paint GetImmutableStrokePaint(this PaintCache paintCache, LineParameters lineParameters)
		{
			return paintCache.GetImmutableStrokePaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType, false);
		}

		public static Paint GetImmutableAntiAliasedStrokePaint(this PaintCache paintCache, Color color)
		{
			return paintCache.GetImmutableStrokePaint(color, GetDefaultLineWidth(), null, true);
		}

		public static Paint GetImmutableAntiAliasedStrokePaint(this PaintCache paintCache, LineParameters lineParameters)
		{
			return paintCache.GetImmutableStrokePaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType, true);
		}

		/// <summary>
		/// Asks the provider on every call rather than storing the value, so each key uses the
		/// width the provider reports at that moment.
		/// </summary>
		private static float GetDefaultLineWidth()
		{
			return DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
		}

		public static Paint GetImmutableStrokePaint(this PaintCache paintCache, int colorId)
		{
			Color color = colorId.ColorFromResourceId();
			return paintCache.GetImmutableStrokePaint(color);
		}

		public static Paint GetImmutableAntiAliasedStrokePaint(this PaintCache paintCache, int colorId)
		{
			Color color = colorId.ColorFromResourceId();
			return paintCache.GetImmutableAntiAliasedStrokePaint(color);
		}
	}
}
