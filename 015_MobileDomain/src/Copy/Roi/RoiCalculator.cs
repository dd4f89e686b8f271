/*
 * Compounds a sequence of per-period time-weighted rates into cumulative ROI points in percent.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Extensions.Copy;

namespace Mobile.Domain.Copy.Roi
{
    [Export(InstanceKind.Single, typeof(IRoiCalculator))]
    public class RoiCalculator : IRoiCalculator
    {
        public IReadOnlyList<Roi> CalculateRoi(IEnumerable<ITimeWeightedRoi> timeWeightedRois)
        {
            return CalculateRoiInternal(timeWeightedRois).ToList();
        }

        private static IEnumerable<Roi> CalculateRoiInternal(IEnumerable<ITimeWeightedRoi> timeWeightedRois)
        {
            decimal previousRoi = default;

            foreach (var timeWeightedRoi in timeWeightedRois)
            {
                var currentTWRoiRate = timeWeightedRoi.ValueInRate;
                // Example: rates 0.10 then 0.20 give 0.10, then 1.10 × 1.20 − 1 = 0.32.
                var absoluteRoi = (1.0M + previousRoi) * (1.0M + currentTWRoiRate) - 1.0M;
                // A total of exactly −1 is carried on as −0.9999 so that later rates can still
                // move it; the yielded point keeps −1.
                previousRoi = absoluteRoi == -1.0M ? -0.9999M : absoluteRoi;

                yield return new Roi(timeWeightedRoi.DateTime, absoluteRoi.RoiValueInRateToPercent());
            }
        }
    }
}
