/*
 * One time-weighted Roi point: a DateTime and its decimal ValueInRate.
 */
using System;

namespace Mobile.Domain.Copy.Roi
{
    public interface ITimeWeightedRoi
    {
        DateTime DateTime { get; }

        decimal ValueInRate { get; }
    }
}
