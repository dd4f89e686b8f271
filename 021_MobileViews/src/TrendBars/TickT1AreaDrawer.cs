/*
 * Draws two area series, one for asks and one for bids, from the real points returned by
 * LineChartTools.GetRealPoints. Each series gets a gradient fill and an outline in its own
 * configured colours. All of these are captured in the constructor.
 */
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Views.TrendBars
{
    public class TickT1AreaDrawer : ITrendBarsDrawer
    {
        private readonly Color _bidGradientStartColor;
        private readonly Color _bidGradientStopColor;
        private readonly PaintKey _bidStrokePaintKey;

        private readonly Color _askGradientStartColor;
        private readonly Color _askGradientStopColor;
        private readonly PaintKey _askStrokePaintKey;

        public TickT1AreaDrawer(IChartColorConfiguration chartColorConfiguration)
        {
            _bidGradientStartColor = chartColorConfiguration.TickT1BidAreaGradientStartColor;
            _bidGradientStopColor = chartColorConfiguration.TickT1BidAreaGradientStopColor;

            _askGradientStartColor = chartColorConfiguration.TickT1AskAreaGradientStartColor;
            _askGradientStopColor = chartColorConfiguration.TickT1AskAreaGradientStopColor;

            // Both outlines use the value 1 converted by ToPixels; only the colour differs.
            _askStrokePaintKey = new PaintKey(chartColorConfiguration.TickT1LinesAskChartStroke, 1d.ToPixels().ToFloat());
            _bidStrokePaintKey = new PaintKey(chartColorConfiguration.TickT1LinesBidChartStroke, 1d.ToPixels().ToFloat());
        }

        public void Draw(ref DrawingArgs drawingArgs)
        {
            var realPoints = LineChartTools.GetRealPoints(ref drawingArgs);
            // Returns early only when both series are empty; if just one has points, the calls
            // below still run for the empty array too.
            if (realPoints.Asks.Length == 0 && realPoints.Bids.Length == 0)
            {
                return;
            }

            var canvas = drawingArgs.Canvas;
            // Asks are painted first, so where the two areas overlap, the bid fill and outline are
            // painted over them.
            canvas.DrawGradient(realPoints.Asks, _askGradientStartColor, _askGradientStopColor);
            canvas.DrawPath(realPoints.Asks, _askStrokePaintKey);
            
            canvas.DrawGradient(realPoints.Bids, _bidGradientStartColor, _bidGradientStopColor);
            canvas.DrawPath(realPoints.Bids, _bidStrokePaintKey);
        }
    }
}
