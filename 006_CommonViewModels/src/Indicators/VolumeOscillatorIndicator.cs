/*
 * Subtracts the Average of tick volume over LongTerm bars from the Average over ShortTerm bars at
 * each index. The result is positive when recent volume runs above the longer baseline. Each bar
 * is computed on its own, with no state between calls.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The short average of volume minus the long one.
    /// </summary>
    [Indicator("Volume Oscillator", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("VO")]
    [System.Runtime.InteropServices.Guid("200d3e16-0fac-481e-9b66-85c0b593ab23")]
    public class VolumeOscillatorIndicator : Indicator, VolumeOscillator
    {
        [Parameter("Short Term", DefaultValue = 9, MinValue = 1)]
        public int ShortTerm { get; set; }

        [Parameter("Long Term", DefaultValue = 21, MinValue = 1)]
        public int LongTerm { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // Nothing requires ShortTerm to be below LongTerm; swapping them only flips the sign.
            Result[index] = IndicatorMath.Average(Bars.TickVolumes, index, ShortTerm) - IndicatorMath.Average(Bars.TickVolumes, index, LongTerm);
        }
    }
}
