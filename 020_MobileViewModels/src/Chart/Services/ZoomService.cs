/*
 * Computes bar geometry for zooming. The bar width is scaled and clamped to 3–300 pixels, the gap
 * is half the bar width, and the wick is a tenth of the bar, at least 1. Scale keeps fractional
 * values, while SnapToPixels truncates to whole pixels and makes bar and wick widths odd.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.Single, "Chart", typeof(Mobile.ViewModels.Chart.Services.IZoomService))]
    public class ZoomService : IZoomService
    {
        public ZoomParameters Scale(IZoomParameters zoomParameters, double scaleFactor)
        {
            var barWidth = ScaleBarWidth(zoomParameters.BarWidthPixels, scaleFactor);

            var distanceBetweenBars = GetDistanceBetweenBars(barWidth);
            var wickWidth = GetWickWidth(barWidth);

            return new ZoomParameters(barWidth, distanceBetweenBars, wickWidth);
        } 

        public ZoomParameters SnapToPixels(IZoomParameters zoomParameters)
        {
            var barWidth = GetOddBarWidth(zoomParameters.BarWidthPixels);
            // The gap is truncated, so a 7 px bar gives a 3 px gap.
            var distanceBetweenBars = (int)GetDistanceBetweenBars(barWidth);
            var wickWidth = GetOddWickWidth(barWidth);
            return new ZoomParameters(barWidth, distanceBetweenBars, wickWidth);

        }

        private static double GetDistanceBetweenBars(double barWidth)
        {
            return barWidth / 2;
        }

        /// <summary>
        /// For example, 6.8 truncates to 6 and becomes 7, while 9.2 stays 9. The 3–300 clamp is
        /// applied after the odd adjustment, so 1.5 ends up as 3.
        /// </summary>
        private static int GetOddBarWidth(double floatWidth)
        {
            var width = (int) floatWidth;
            var widthPlusOne = width + 1;

            var result = width % 2 == 1 ? width : widthPlusOne;
            return (int) CoerceBarWidth(result);
        }

        private static int GetOddWickWidth(int barWidth)
        {
            var wickWidth = (int)GetWickWidth(barWidth);
            // For example, a 25 px bar gives 2.5, which rounds to 2 and becomes 3.
            return (wickWidth % 2) == 1 ? wickWidth : (wickWidth + 1);
        }

        private static double GetWickWidth(double barWidth)
        {
            // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
            return Math.Max(1, Math.Round(barWidth / 10));
        }

        private static double CoerceBarWidth(double barWidth)
        {
            const int leastBarWidthPixelsAllowed = 3;
            const int maxBarWidthPixelsAllowed = 300;
            
            var minPixels = Math.Max(leastBarWidthPixelsAllowed, barWidth);
            return Math.Min(maxBarWidthPixelsAllowed, minPixels);
        }

        private static double ScaleBarWidth(double barWidthPixels, double scaleFactor)
        {
            // For example, 10 px at factor 0.2 gives 2, which is raised to 3.
            return CoerceBarWidth(scaleFactor * barWidthPixels);
        }
    }
}
