/*
 * Measures how far the bid has moved from the daily open, as a raw difference, in pips, and as a
 * percentage rounded to two decimals.
 */
using System;

using Core.Container.Attributes;

namespace Common.Domain.Trade.Calculations
{
    [Export(InstanceKind.Single, typeof(IPriceDeviationCalculationService))]
    public class PriceDeviationCalculationService : IPriceDeviationCalculationService
    {
        public decimal CalculateAbsoluteDeviation(decimal bid, decimal dailyOpen)
        {
            return bid - dailyOpen;
        }

        public decimal CalculatePriceDeviationInPips(decimal bid, decimal dailyOpen, decimal pipSize)
        {
            // A zero pip size returns 0 instead of dividing.
            if (pipSize == 0)
            {
                return 0;
            }

            return CalculateAbsoluteDeviation(bid, dailyOpen) / pipSize;
        }

        public decimal CalculatePriceDeviationInPercentage(decimal bid, decimal dailyOpen)
        {
            if (dailyOpen == 0)
            {
                return 0;
            }

            // For example, bid 1.1110 and open 1.1000 give 0.0110 * 100 / 1.1000 = 1.00;
            // Math.Round rounds midpoint values to even.
            return Math.Round((CalculateAbsoluteDeviation(bid, dailyOpen) * 100) / dailyOpen, 2);
        }
    }
}
