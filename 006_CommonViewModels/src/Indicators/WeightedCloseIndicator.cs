using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// (high + low + 2 * close) / 4 of each bar.
    /// </summary>
    [Indicator("Weighted Close", IsOverlay = true)]
    [Group(IndicatorGroupType.Overlays)]
    [ShortName("WC")]
    public class WeightedCloseIndicator : Indicator, WeightedClose
    {
        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            Result[index] = (Bars.HighPrices[index] + Bars.LowPrices[index] + 2 * Bars.ClosePrices[index]) / 4;
        }
    }
}
