/*
 * Supplies items for a chart label rectangle: a vertical separator line, and factories that build
 * separators, text items and spacing margins with preset resource ids and paints. Each item gets
 * its paint through a PaintContainer. The container keeps only a paint key, looks the paint up in
 * the shared paint cache on every request, and returns null until a key is set. Dimension values
 * stay unresolved until ApplyResources is called.
 */
using Android.Content.Res;
using Android.Graphics;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    /// <summary>
    /// Draws a vertical line at the current x, inset from the top and bottom of the rectangle, and
    /// takes horizontal space equal to the line's stroke width.
    /// </summary>
    internal class DrawableSeparator : IDrawableItem
    {
        private readonly PaintContainer _paintContainer;
        private readonly int _verticalMarginDimensionId;
        /// <summary>
        /// Stays 0 until ApplyResources runs, so before that the line spans the full rectangle
        /// height.
        /// </summary>
        private float _verticalMargin;

        public DrawableSeparator(int verticalMarginDimensionId, PaintContainer paintContainer)
        {
            _verticalMarginDimensionId = verticalMarginDimensionId;
            _paintContainer = paintContainer;
        }

        /// <summary>
        /// Null, so a separator never sets the rectangle's height.
        /// </summary>
        public float? MinHeight => null;
        /// <summary>
        /// Null when no paint key is set, which the layout counts as zero width.
        /// </summary>
        public float? Width => _paintContainer.GetPaint()?.StrokeWidth;

        public void Draw(DrawingArgs args)
        {
            var paint = _paintContainer.GetPaint();
            if (paint == null)
                return;

            var x = args.X;
            var minY = args.RoundingRectangle.Top + _verticalMargin;
            // A rectangle from 40 to 80 with margin 6 gives a line from 46 to 74.
            var maxY = args.RoundingRectangle.Bottom - _verticalMargin;

            args.Canvas.DrawLine(x, minY, x, maxY, paint);
        }

        public IDrawableItem ApplyResources(Resources resources)
        {
            _verticalMargin = resources.GetDimension(_verticalMarginDimensionId);

            return this;
        }
    }

    internal static class DrawableSeparatorFactory
    {
        internal static DrawableSeparator CreateForProtection(PaintContainer paintContainer)
        {
            return new DrawableSeparator(Resource.Dimension.protection_separator, paintContainer);
        }

        internal static DrawableSeparator CreateForEntryPrice()
        {
            // Entry-price separators build their own container keyed to the entry-line color,
            // while protection separators use the container the caller passes.
            var paintKey = Axises.PaintFactory.CreateForChartLine(Resource.Color.c_EntryLine);
            var paintContainer = new PaintContainer();
            paintContainer.SetPaintKey(paintKey);

            return new DrawableSeparator(Resource.Dimension.press_control_separator_size, paintContainer);
        }
    }

    internal static class DrawableTextFactory
    {
        public static DrawableText Create(int colorId, Dictionary<miriNex.Extensions.StringPaintKeyKey, Rect> textBoundsCache)
        {
            var paintKey = Axises.PaintFactory.CreateForText(colorId);
            var paintContainer = new PaintContainer();
            paintContainer.SetPaintKey(paintKey);

            return new DrawableText(paintContainer, textBoundsCache);
        }
    }

    internal static class MarginFactory
    {
        public static DrawableMargin CreateStandard()
        {
            return new DrawableMargin(Resource.Dimension.decent_margin);
        }

        public static DrawableMargin CreateSmall()
        {
            return new DrawableMargin(Resource.Dimension.protection_margin);
        }

        public static DrawableMargin CreateBig()
        {
            return new DrawableMargin(Resource.Dimension.big_margin);
        }
    }

    internal class PaintContainer
    {
        public Mobile.Views.Canvas.PaintKey? Key { get; private set; }

        /// <summary>
        /// The paint is fetched again on each call, so a later SetPaintKey takes effect at the next
        /// draw or measure.
        /// </summary>
        public Paint GetPaint()
        {
            if (!Key.HasValue)
                return null;

            var paintKey = Key.Value;
            return miriNex.Services.Cache.PaintCache.Instance.GetImmutablePaint(paintKey);
        }

        public void SetPaintKey(in Mobile.Views.Canvas.PaintKey paintKey)
        {
            Key = paintKey;
        }
    }
}
