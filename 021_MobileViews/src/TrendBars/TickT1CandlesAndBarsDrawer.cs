/*
 * Draws bid and ask marks for the visible records as short vertical segments stroked at the bar
 * width, inside a trace scope that logs its start and end. Records with neither a real bid nor a
 * real ask are skipped. Otherwise, each real side gets its own mark in its configured colour.
 */
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;
using Mobile.ViewModels.Services.Performance;
using Common.Domain.Performance;

namespace Mobile.Views.TrendBars
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly.
    /// </summary>
    class TickT1CandlesAndBarsDrawer : ITrendBarsDrawer
    {
        private const float ThicknessInDiu = 1;
        
        /// <summary>
        /// Half-height of each mark: the constant 1 converted by ToPixels, computed once per
        /// instance.
        /// </summary>
        private readonly float _thicknessInPixels = ThicknessInDiu.ToPixels().ToFloat();
        private readonly IChartColorConfiguration _configuration;

        public TickT1CandlesAndBarsDrawer(IChartColorConfiguration chartColorConfiguration)
        {
            _configuration = chartColorConfiguration;
        }

        public void Draw(ref DrawingArgs drawingArgs)
        {
            using (SystemTrace.Measure(loggingMode: SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                var yTransform = drawingArgs.YTransformation;
                var viewPort = drawingArgs.ViewPort;
                var startIndex = viewPort.XCoordinate.Index;
                var canvas = drawingArgs.Canvas;
                var dataManager = drawingArgs.UIThreadDataManager;
                var barWidth = drawingArgs.ZoomParameters.BarWidthPixels.ToFloat();
                // Capped at the last record so indices beyond the data are never read.
                var maxDrawnIndex = System.Math.Min(viewPort.MaxVisibleIndex, dataManager.RecordCount - 1);
                // These paints are rebuilt on every call because their width comes from the
                // current zoom's bar width.
                var bidStrokePaint = new PaintKey(_configuration.TickT1CandlesAndBarsBidChartStroke, barWidth, FillType.Stroke, false);
                var askStrokePaint = new PaintKey(_configuration.TickT1CandlesAndBarsAskChartStroke, barWidth, FillType.Stroke, false);
                for (var i = startIndex; i <= maxDrawnIndex; i++)
                {
                    var isRealBid = dataManager.IsRealBid[i];
                    var isRealAsk = dataManager.IsRealAsk[i];
                    // Skipping here avoids the pixel mapping for records that have no real price.
                    if (!isRealBid && !isRealAsk)
                    {
                        continue;
                    }

                    var bid = dataManager.Bid[i];
                    var ask = dataManager.Ask[i];
                    var x = drawingArgs.DateTimeTransformationCalculator.GetPixelByIndex(drawingArgs.DateTimeTransformation, i).ToFloat();
                    var bidPixel = yTransform.GetPixelByPrice(bid).ToFloat();
                    var askPixel = yTransform.GetPixelByPrice(ask).ToFloat();
                    if (isRealBid)
                    {
                        // The segment spans twice the thickness, centred on the price; if ToPixels
                        // gives 3, it runs from 3 pixels above to 3 below, and the bar-width
                        // stroke makes it a flat dash.
                        canvas.DrawLine(x, bidPixel - _thicknessInPixels, x, bidPixel + _thicknessInPixels, bidStrokePaint);
                    }

                    if (isRealAsk)
                    {
                        canvas.DrawLine(x, askPixel - _thicknessInPixels, x, askPixel + _thicknessInPixels, askStrokePaint);
                    }
                }
            }
        }
    }
}
