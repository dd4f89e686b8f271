/*
 * Pure arithmetic for spacing chart axis labels: how many fixed-size labels fit along a length,
 * the gap that spreads them edge to edge, and a label count whose intervals split a value range
 * evenly.
 */
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axises
{
    public class LabelDistanceCalculator
    {
        public static int CalculateVisibleLabelCount(float maxLabelSize,
                                                     int containerSize,
                                                     double minimumDistanceBetweenLabels)
        {
            // n labels of size s with gaps d fit when n*s + (n-1)*d <= C, so n = (C + d) / (s +
            // d), truncated; e.g. C=1000, s=100, d=20 gives 1020 / 120 = 8.
            var inPixels = maxLabelSize + minimumDistanceBetweenLabels;
            return (int)((containerSize + minimumDistanceBetweenLabels) / inPixels);
        }

        public static float CalculateMarginBetweenLabels(int containerSize, float labelSize, int labelCount)
        {
            // Zero or one label gets no gap, which also keeps the divisor nonzero; e.g. C=1000,
            // s=100, n=8 gives (1000 - 800) / 7 ≈ 28.6.
            return labelCount <= 1
                ? 0 
                : (containerSize - (labelCount * labelSize)) / (labelCount - 1);
        }

        public static int FindBetterVisibleLabelCount(double delta, int availableLabelCount)
        {
            if (delta <= 0)
            {
                return availableLabelCount;
            }

            // Tries counts from availableLabelCount down to 4 and returns the first i that divides
            // delta, plus one for the closing label; e.g. delta=100 with 8 available finds 5 and
            // returns 6. With 3 or fewer available, both searches return null.
            var wholeNumber = FindWholeNumber(delta, availableLabelCount);
            if (wholeNumber != null)
            {
                return wholeNumber.Value + 1;
            }

            var numberWithEndedRemainder = FindNumberWithEndedRemainder(delta, availableLabelCount);
            if (numberWithEndedRemainder != null)
            {
                return numberWithEndedRemainder.Value + 1;
            }

            return availableLabelCount;
        }

        private static int? FindNumberWithEndedRemainder(double delta, int availableLabelCount)
        {
            for (var i = availableLabelCount; i > 3; i--)
            {
                // Returns the first i for which dividing delta and multiplying back reproduces it
                // exactly in floating point.
                var x = delta / i;
                var remainder = x * i;
                if (delta == remainder)
                {
                    return i;
                }
            }

            return null;
        }

        private static int? FindWholeNumber(double delta, int availableLabelCount)
        {
            for (var i = availableLabelCount; i > 3; i--)
            {
                var number = ((int)(delta / i)) * i;
                if (delta == number)
                {
                    return i;
                }
            }

            return null;
        }
    }
}
