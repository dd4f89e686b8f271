/*
 * Declares a calculator that turns time-weighted Roi points into a list of Roi; the annotations
 * require non-null input, items and result.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.Domain.Copy.Roi
{
    public interface IRoiCalculator
    {
        [NotNull]
        IReadOnlyList<Roi> CalculateRoi([NotNull, ItemNotNull] IEnumerable<ITimeWeightedRoi> timeWeightedRois);
    }
}
