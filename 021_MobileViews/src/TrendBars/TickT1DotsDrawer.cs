/*
 * Draws a dot chart of bids and asks: for each visible record, a filled circle at the bid, at the
 * ask, or at both, depending on which values the record marks as real. The radius and the two
 * fill-and-stroke paints are fixed when the drawer is built.
 */
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Views.TrendBars
{
    public class TickT1DotsDrawer : ITrendBarsDrawer
    {
        private const float PointRadiusInDiu = 2;

        private readonly PaintKey _bidPaintKey;
        private readonly PaintKey _askPaintKey;

        /// <summary>
        /// Radius is the constant 2 passed through ToPixels, computed once per instance.
        /// </summary>
        private readonly float _pointRadiusInPixels = PointRadiusInDiu.ToPixels().ToFloat();

        public TickT1DotsDrawer(IChartColorConfiguration chartColorConfiguration)
        {
            _bidPaintKey = new PaintKey(chartColorConfiguration.TickT1DotsBidChartStroke, fillType: FillType.FillAndStroke);
            _askPaintKey = new PaintKey(chartColorConfiguration.TickT1DotsAskChartStroke, fillType: FillType.FillAndStroke);
        }

        public void Draw(ref DrawingArgs drawingArgs)
        {
            var canvas = drawingArgs.Canvas;
            var maxIndex = drawingArgs.ViewPort.MaxVisibleIndex;
            var yTransform = drawingArgs.YTransformation;
            var viewPortStartIndex = drawingArgs.ViewPort.XCoordinate.Index;
            var dateTimeTransform = drawingArgs.DateTimeTransformation;
            var dataManager = drawingArgs.UIThreadDataManager;
            // Capped at the last record; with MaxVisibleIndex 20 and RecordCount 15, drawing ends
            // at index 14.
            var maxDrawnIndex = System.Math.Min(maxIndex, dataManager.RecordCount - 1);
            for (var i = viewPortStartIndex; i <= maxDrawnIndex; i++)
            {
                var isRealBid = dataManager.IsRealBid[i];
                var isRealAsk = dataManager.IsRealAsk[i];
                // Records with no real side are skipped before any coordinates are worked out.
                if(!isRealBid && !isRealAsk)
                {
                    continue;
                }

                var x = drawingArgs.DateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransform, i).ToFloat();
                var bid = dataManager.Bid[i];
                var ask = dataManager.Ask[i];
                var bidPixel = yTransform.GetPixelByPrice(bid).ToFloat();
                var askPixel = yTransform.GetPixelByPrice(ask).ToFloat();
                // Each side is checked on its own, so a record with only a real ask draws only the
                // ask circle, even though both pixels were computed.
                if (isRealBid)
                {
                    canvas.DrawCircle(x, bidPixel, _pointRadiusInPixels, _bidPaintKey);
                }

                if (isRealAsk)
                {
                    canvas.DrawCircle(x, askPixel, _pointRadiusInPixels, _askPaintKey);
                }
            }
        }
    }
}
