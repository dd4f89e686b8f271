using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Volume-weighted share of the closes near the high against those near the low over Periods bars, from -1 to 1.
    /// </summary>
    [Indicator("Chaikin Money Flow", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("CMF")]
    [System.Runtime.InteropServices.Guid("e9d87037-33c4-432e-920e-5860cd5aa31d")]
    public class ChaikinMoneyFlowIndicator : Indicator, ChaikinMoneyFlow
    {
        [Parameter("Periods", DefaultValue = 21, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            var moneyFlow = 0.0;
            var volume = 0.0;
            for (var i = index - Periods + 1; i <= index; i++)
            {
                var high = Bars.HighPrices[i];
                var low = Bars.LowPrices[i];
                var close = Bars.ClosePrices[i];
                var barVolume = Bars.TickVolumes[i];
                // A bar without range adds its volume but no money flow.
                moneyFlow += high == low ? 0 : (close - low - (high - close)) / (high - low) * barVolume;
                volume += barVolume;
            }

            Result[index] = volume == 0 ? 0 : moneyFlow / volume;
        }
    }
}
