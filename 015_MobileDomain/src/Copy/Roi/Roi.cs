/*
 * Return on investment, in percent, at one point in time; IsDefault is true only when both the
 * time and the value are their defaults.
 */
using System;

namespace Mobile.Domain.Copy.Roi
{
    public readonly struct Roi
    {
        public Roi(DateTime dateTime, double roiValueInPercent)
        {
            DateTime = dateTime;
            RoiValueInPercent = roiValueInPercent;
        }

        public DateTime DateTime { get; }
        public double RoiValueInPercent { get; }

        public bool IsDefault()
        {
            return DateTime == default && RoiValueInPercent == 0.0;
        }
    }
}
