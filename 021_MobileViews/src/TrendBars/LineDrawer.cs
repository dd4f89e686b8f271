/*
 * Draws a line chart as one path through the closing-price points from LineChartTools, using a
 * stroke paint built once from the configured line colour.
 */
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Views.TrendBars
{
    public class LineDrawer : ITrendBarsDrawer
    {
        private const int LineWidthInDiu = 1;

        private readonly PaintKey _paintKey;

        public LineDrawer(IChartColorConfiguration colorConfiguration)
        {
            var color = colorConfiguration.LineChartStroke;
            // Width is the constant 1 converted by ToPixels and narrowed to float.
            var thickness = LineWidthInDiu.ToPixels().ToFloat();
            _paintKey = new PaintKey(color, thickness);
        }

        public void Draw(ref DrawingArgs drawingArgs)
        {
            var canvas = drawingArgs.Canvas;
            var points = LineChartTools.GetPoints(ref drawingArgs);
            // An empty point array means there are no visible records, so no path is drawn.
            if (points.Length == 0)
            {
                return;
            }

            canvas.DrawPath(points, _paintKey);
        }
    }
}
