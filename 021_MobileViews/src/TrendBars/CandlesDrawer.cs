/*
 * Draws candlesticks for the visible records inside a trace scope that logs its start and end.
 * Each candle is a wick from high to low, stroked at the wick width, plus a body drawn as one
 * vertical line from close to open. The body's stroke width equals the bar width, so the thick
 * stroke forms the rectangle. Colour follows the bar's direction, and the up and down paints for
 * wick and body are built once per call.
 */
using Common.Domain.Performance;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.Views.Canvas;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Views.TrendBars
{
    public class CandlesDrawer : ITrendBarsDrawer
    {
        private readonly IChartColorConfiguration _configuration;

        public CandlesDrawer(IChartColorConfiguration colorConfiguration)
        {
            _configuration = colorConfiguration;
        }

        public void Draw(ref DrawingArgs drawingArgs)
        {
            // The measure scope is disposed when the using block ends, after the last candle is
            // drawn.
            using (SystemTrace.Measure(loggingMode: SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                var yTransform = drawingArgs.YTransformation;
                var viewPort = drawingArgs.ViewPort;
                var startIndex = viewPort.XCoordinate.Index;
                var dateTimeTransform = drawingArgs.DateTimeTransformation;
                var canvas = drawingArgs.Canvas;
                var dataManager = drawingArgs.UIThreadDataManager;
                var viewPortMaxIndex = viewPort.MaxVisibleIndex;
                var barWidth = drawingArgs.ZoomParameters.BarWidthPixels.ToFloat();
                // Clamped so records beyond the data are never read; with MaxVisibleIndex 50 and
                // RecordCount 42, drawing stops at 41.
                var maxDrawnIndex = System.Math.Min(viewPortMaxIndex, dataManager.RecordCount - 1);
                var thickness = drawingArgs.ZoomParameters.WickWidthPixels.ToFloat();
                var halfLineThickness = thickness / 2;
                var upFillPaint = GetPaint(_configuration.UpBarFill, thickness);
                var downFillPaint = GetPaint(_configuration.DownBarFill, thickness);
                var upStrokePaint = GetPaint(_configuration.UpBarFill, barWidth);
                var downStrokePaint = GetPaint(_configuration.DownBarFill, barWidth);
                // Both paints start as up, so a flat first candle is drawn as up; later flat
                // candles keep the colour of the candle before them.
                var tickColor = upFillPaint;
                var strokePaint = upStrokePaint;
                for (var i = startIndex; i <= maxDrawnIndex; i++)
                {
                    var open = dataManager.Open[i];
                    var high = dataManager.High[i];
                    var low = dataManager.Low[i];
                    var close = dataManager.Close[i];
                    var x = drawingArgs.DateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransform, i).ToFloat();
                    var highPixel = yTransform.GetPixelByPrice(high).ToFloat();
                    var openPixel = yTransform.GetPixelByPrice(open).ToFloat();
                    var lowPixel = yTransform.GetPixelByPrice(low).ToFloat();
                    var closePixel = yTransform.GetPixelByPrice(close).ToFloat();
                    var bodySize = System.Math.Abs(openPixel - closePixel);
                    if(open < close)
                    {
                        tickColor = upFillPaint;
                        strokePaint = upStrokePaint;
                    }
                    else if (open > close)
                    {
                        tickColor = downFillPaint;
                        strokePaint = downStrokePaint;
                    }

                    // Wicks are left out while the chart is in fling mode, so only bodies are
                    // drawn then.
                    if (!drawingArgs.IsInFlingMode)
                    {
                        canvas.DrawLine(x, highPixel, x, lowPixel, tickColor);
                    }

                    // Flat or nearly flat bodies get a minimum height: a segment exactly one wick
                    // thickness tall, centred on the close. With thickness 2, open pixel 100 and
                    // close pixel 101, bodySize is 1, so the segment runs from 100 to 102.
                    if (open == close || bodySize < thickness)
                    {
                        canvas.DrawLine(x, closePixel - halfLineThickness, x, closePixel + halfLineThickness, strokePaint);
                    }
                    else
                    {
                        // The span between the close and open pixels, stroked at the bar width, is
                        // the body, whichever way up the candle is.
                        canvas.DrawLine(x, closePixel, x, openPixel, strokePaint);
                    }
                }
            }
        }

        private static PaintKey GetPaint(Color color, float lineThickness)
        {
            return new PaintKey(color, lineThickness, FillType.Stroke, false);
        }
    }
}
