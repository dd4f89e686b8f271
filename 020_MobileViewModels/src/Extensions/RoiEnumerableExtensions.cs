/*
 * Finds the date range and the lowest and highest ROI points of a sequence, each in one pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Extensions
{
    public static class RoiEnumerableExtensions
    {
        public static MinMax<DateTime> GetRoiDateMinMax(this IEnumerable<Roi> rois)
        {
            return rois.Select(roi => roi.DateTime).GetMinMax();
        }

        public static MinMax<Roi> GetRoiMinMaxByValue(this IEnumerable<Roi> rois)
        {
            var min = double.MaxValue;
            var max = double.MinValue;

            // These starting values remain when the sequence is empty, so both ends of the result
            // are then new Roi().
            var maxRoi = new Roi();
            var minRoi = new Roi();

            foreach (var roi in rois)
            {
                // The strict test keeps the first of equal minima, while the inclusive test below
                // takes the last of equal maxima. Example: for values 5, 2, 5, 2, the min is the
                // second point and the max is the third.
                if (min > roi.RoiValueInPercent)
                {
                    min = roi.RoiValueInPercent;
                    minRoi = roi;
                }
                if (max <= roi.RoiValueInPercent)
                {
                    max = roi.RoiValueInPercent;
                    maxRoi = roi;
                }
            }

            return new MinMax<Roi>(minRoi, maxRoi);
        }
    }
}
