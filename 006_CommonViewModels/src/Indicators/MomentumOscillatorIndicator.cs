/*
 * Expresses Source as a percent of its own value Periods bars earlier, computed on each call with
 * no stored state. The level at 100 marks no change.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The source as a percent of its value Periods bars ago.
    /// </summary>
    [Indicator("Momentum Oscillator", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("MO")]
    [Levels(100)]
    [System.Runtime.InteropServices.Guid("921b1203-fd07-420f-9a71-1cc032fa344a")]
    public class MomentumOscillatorIndicator : Indicator, MomentumOscillator
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // Example: 110 now against 100 Periods bars ago gives 110, and 90 gives 90.
            Result[index] = 100 * Source[index] / Source[index - Periods];
        }
    }
}
