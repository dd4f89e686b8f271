/*
 * Draws a single-tick chart as two polylines, one for bid and one for ask, each in its own theme
 * stroke colour. Both paints are built once in the constructor, with a 1-unit width converted to
 * pixels. On each draw, points come from the drawing args, and an empty series is skipped.
 */
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Mobile.Views.TrendBars
{
    internal class TickT1LineDrawer : ITrendBarsDrawer
    {
        private readonly Canvas.PaintKey _askPaintKey;
        private readonly Canvas.PaintKey _bidPaintKey;

        public TickT1LineDrawer(ViewModels.Chart.Colors.IChartColorConfiguration chartColorConfiguration)
        {
            var bidColor = chartColorConfiguration.TickT1LinesBidChartStroke;
            var askColor = chartColorConfiguration.TickT1LinesAskChartStroke;
            var strokeWidth = ViewModels.Extensions.ScaleExtensions.ToPixels(1).ToFloat();
            _bidPaintKey = new Canvas.PaintKey(bidColor, strokeWidth, Canvas.FillType.Stroke, antiAlias: true);
            _askPaintKey = new Canvas.PaintKey(askColor, strokeWidth, Canvas.FillType.Stroke, antiAlias: true);
        }

        public void Draw(ref DrawingArgs drawingArgs)
        {
            var canvas = drawingArgs.Canvas;
            var realPoints = LineChartTools.GetRealPoints(ref drawingArgs);

            if (realPoints.Bids.Any())
            {
                canvas.DrawPath(realPoints.Bids, _bidPaintKey);
            }

            if (realPoints.Asks.Any())
            {
                // Asks are drawn after bids, so the ask line covers the bid line where they
                // overlap.
                canvas.DrawPath(realPoints.Asks, _askPaintKey);
            }
        }
    }
}
