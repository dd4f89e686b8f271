/*
 * Builds a running total. On an up close, each bar adds the close's distance above the true low.
 * On a down close it adds the negative distance below the true high, and an unchanged close adds
 * nothing.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Running sum of each close's distance from the true low (up bars) or true high (down bars).
    /// </summary>
    [Indicator("Williams Accumulation Distribution", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("WAD")]
    [System.Runtime.InteropServices.Guid("113e5b55-31e5-4bd2-a64b-eb00e7d73cd6")]
    public class WilliamsAccumulationDistributionIndicator : Indicator, WilliamsAccumulationDistribution
    {
        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // Bar 0 has no previous close, so the total starts at 0 there. Every later bar builds
            // on the one before it.
            if (index == 0)
            {
                Result[index] = 0;
                return;
            }

            var close = Bars.ClosePrices[index];
            var previousClose = Bars.ClosePrices[index - 1];
            // The true low is the lower of this bar's low and the previous close. With a previous
            // close of 10, a low of 10.5 and a close of 11, the bar adds 11 - 10 = 1.
            var accumulation = close > previousClose
                ? close - Math.Min(Bars.LowPrices[index], previousClose)
                : close < previousClose
                    ? close - Math.Max(Bars.HighPrices[index], previousClose)
                    : 0;
            Result[index] = Result[index - 1] + accumulation;
        }
    }
}
