/*
 * Plain record of a time-weighted ROI rate at a point in time, with both values stored unchanged.
 */
using System;

namespace Mobile.Domain.Copy.Roi
{
    public class TimeWeightedRoi : ITimeWeightedRoi
    {
        public TimeWeightedRoi(DateTime dateTime, decimal value)
        {
            DateTime = dateTime;
            ValueInRate = value;
        }

        public DateTime DateTime { get; }
        public decimal ValueInRate { get; }
    }
}
