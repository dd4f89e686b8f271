/*
 * Draws open-high-low-close bars for the visible records. For each index, time is mapped to x and
 * the four prices to y through the supplied transformations. A vertical high-low line is drawn,
 * with a left tick at the open and a right tick at the close. Bars are coloured by direction,
 * using two stroke paints built once per call.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.Views.Canvas;

namespace Mobile.Views.TrendBars
{
    public class BarsDrawer : ITrendBarsDrawer
    {
        private readonly IChartColorConfiguration _colorConfiguration;

        public BarsDrawer(IChartColorConfiguration colorConfiguration)
        {
            _colorConfiguration = colorConfiguration;
        }

        public void Draw(ref DrawingArgs drawingArgs)
        {
            var canvas = drawingArgs.Canvas;
            var barWidth = drawingArgs.ZoomParameters.BarWidthPixels;
            var wickWidth = drawingArgs.ZoomParameters.WickWidthPixels.ToFloat();
            var yTransform = drawingArgs.YTransformation;
            var startIndex = drawingArgs.ViewPort.XCoordinate.Index;
            var dateTimeTransform = drawingArgs.DateTimeTransformation;
            // Tick length is half of one less than the bar width; a bar width of 9 gives ticks 4
            // pixels long on each side of the centre line.
            var halfWickWidth = ((barWidth - 1) / 2).ToFloat();
            var dataManager = drawingArgs.UIThreadDataManager;
            // The range runs one index past MaxVisibleIndex but never past the last record; with
            // MaxVisibleIndex 40 and RecordCount 30, the loop stops at 29.
            var maxDrawnIndex = Math.Min(drawingArgs.ViewPort.MaxVisibleIndex + 1, dataManager.RecordCount - 1);
            var upPaint = GetPaintKey(_colorConfiguration.UpBarFill, wickWidth);
            var downPaint = GetPaintKey(_colorConfiguration.DownBarFill, wickWidth);
            // Starts as the up colour, so a flat first bar (open equal to close) is drawn as up.
            var lastPaintKey = upPaint;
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
                // A flat bar keeps the previous bar's colour, because neither branch runs when
                // open equals close.
                if (open < close)
                {
                    lastPaintKey = upPaint;
                }
                else if (open > close)
                {
                    lastPaintKey = downPaint;
                }

                canvas.DrawLine(x, highPixel, x, lowPixel, lastPaintKey);
                // The open tick extends left from the centre line, and the close tick below
                // extends right.
                canvas.DrawLine(x - halfWickWidth, openPixel, x, openPixel, lastPaintKey);
                canvas.DrawLine(x, closePixel, x + halfWickWidth, closePixel, lastPaintKey);
            }
        }

        private static PaintKey GetPaintKey(Color color, float lineThickness)
        {
            return new PaintKey(color, lineThickness, FillType.Stroke, false);
        }
    }
}
