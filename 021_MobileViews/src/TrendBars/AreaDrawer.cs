/*
 * Draws an area chart of closing prices. The point list from LineChartTools is filled with a
 * gradient between two configured colours and then outlined with a thin stroke; the colours and
 * the stroke paint are captured once in the constructor.
 */
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Views.TrendBars
{
    public class AreaDrawer : ITrendBarsDrawer
    {
        private readonly Color _gradientStartColor;
        private readonly Color _gradientStopColor;
        private readonly PaintKey _strokePaintKey;

        public AreaDrawer(IChartColorConfiguration configuration)
        {
            _gradientStartColor = configuration.AreaGradientStartColor;
            _gradientStopColor = configuration.AreaGradientStopColor;
            // Stroke width is the value 1 converted by ToPixels and narrowed to float for the
            // paint.
            _strokePaintKey = new PaintKey(configuration.AreaStrokeColor, 1d.ToPixels().ToFloat());
        }

        public void Draw(ref DrawingArgs drawingArgs)
        {
            var points = LineChartTools.GetPoints(ref drawingArgs);
            // No visible records means there is nothing to fill or outline.
            if (points.Length == 0)
            {
                return;
            }

            var canvas = drawingArgs.Canvas;
            // The gradient is drawn first so the outline is painted on top of the fill.
            canvas.DrawGradient(points, _gradientStartColor, _gradientStopColor);
            canvas.DrawPath(points, _strokePaintKey);
        }
    }
}
