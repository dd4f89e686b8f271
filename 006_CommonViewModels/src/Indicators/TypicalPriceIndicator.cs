using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// (high + low + close) / 3 of each bar.
    /// </summary>
    [Indicator("Typical Price", IsOverlay = true)]
    [Group(IndicatorGroupType.Overlays)]
    [ShortName("TP")]
    public class TypicalPriceIndicator : Indicator, TypicalPrice
    {
        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            Result[index] = (Bars.HighPrices[index] + Bars.LowPrices[index] + Bars.ClosePrices[index]) / 3;
        }
    }
}
