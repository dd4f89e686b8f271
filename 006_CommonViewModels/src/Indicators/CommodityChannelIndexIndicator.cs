/*
 * Computes the Commodity Channel Index from the typical price, the mean of high, low and close.
 * Each call stores this bar's typical price, averages the last Periods of them, and measures their
 * mean absolute distance from that average. It then scales the current distance by 0.015 of that
 * deviation.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The typical price's distance from its average in units of 0.015 mean deviations.
    /// </summary>
    [Indicator("Commodity Channel Index", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("CCI")]
    [Levels(-100, 100)]
    [System.Runtime.InteropServices.Guid("8217369b-ac25-4780-8e4a-8a868f005fde")]
    public class CommodityChannelIndexIndicator : Indicator, CommodityChannelIndex
    {
        [Parameter("Periods", DefaultValue = 20, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _typicalPrice = new CalculationSeries();

        public override void Calculate(int index)
        {
            _typicalPrice[index] = (Bars.HighPrices[index] + Bars.LowPrices[index] + Bars.ClosePrices[index]) / 3;
            var average = IndicatorMath.Average(_typicalPrice, index, Periods);
            var deviation = 0.0;
            // Walks the same Periods-wide window that the average used, ending at index.
            for (var i = index - Periods + 1; i <= index; i++)
            {
                deviation += Math.Abs(_typicalPrice[i] - average);
            }

            deviation /= Periods;
            // A flat window gives zero deviation, so the result is 0 rather than a division by
            // zero. Example: typical price 103, average 100 and mean deviation 2 give 3 / 0.03 =
            // 100.
            Result[index] = deviation == 0 ? 0 : (_typicalPrice[index] - average) / (0.015 * deviation);
        }
    }
}
