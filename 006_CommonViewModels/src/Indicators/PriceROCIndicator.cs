/*
 * Plots the percent change between the current source value and the value Periods bars back.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Percent change of the source over Periods bars.
    /// </summary>
    [Indicator("Price Rate of Change", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("ROC")]
    [System.Runtime.InteropServices.Guid("cd2b8b27-d03d-4a9f-8fc1-9201a82c2712")]
    public class PriceROCIndicator : Indicator, PriceROC
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 12, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // Example: with Periods 12, a value of 50 twelve bars ago and 55 now give (55 - 50) /
            // 50 * 100 = 10.
            var past = Source[index - Periods];
            Result[index] = (Source[index] - past) / past * 100;
        }
    }
}
