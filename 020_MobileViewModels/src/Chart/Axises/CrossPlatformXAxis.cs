/*
 * Finds the first grid index whose pixel lies within one label width to the right of a left edge.
 * It starts at the index under leftEdgeX rounded up, then steps one index at a time, recomputing x
 * from the advanced index. It returns the first index that IsGridIndex accepts for indexDistance,
 * or null once x reaches leftEdgeX plus maxTextWidthPixels.
 */
using Mobile.ViewModels.Chart.Extensions;
using System;

namespace Mobile.ViewModels.Chart.Axises
{
    public static class CrossPlatformXAxis
    {
        public const string MaxLabelText = "99 XXX 99:99, UTC+99";
        public const double LabelDistanceCoefficient = 1.5;

        public static int? GetGridIndex(IDateTimeTransformationCalculator dateTimeTransformationCalculator,
            IDateTimeTransformation dateTimeTransformation, double leftEdgeX, double maxTextWidthPixels,
            int indexDistance)
        {
            // checked makes a ceiling outside int range throw OverflowException instead of
            // wrapping.
            var currentIndex = checked((int)Math.Ceiling(dateTimeTransformationCalculator.GetIndexByPixel(dateTimeTransformation,
                leftEdgeX)));

            checked
            {
                // The first pass tests the ceiling index against leftEdgeX itself; later passes
                // use the pixel of the advanced index, e.g. 7, 8, 9 until one passes.
                for (var x = leftEdgeX; x < leftEdgeX + maxTextWidthPixels;
                    currentIndex += 1, x = dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation,
                        currentIndex))
                {
                    if (currentIndex.IsGridIndex(indexDistance))
                    {
                        return currentIndex;
                    }
                }
            }

            return null;
        }
    }
}
