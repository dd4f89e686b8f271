/*
 * Adds each bar's swing index to the previous output, so each value is the sum of the swing
 * indices from bar 0 up to that bar. LimitMoveValue is passed unchanged to the swing index
 * calculation.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Running sum of Wilder's swing index.
    /// </summary>
    [Indicator("Accumulative Swing Index", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("ASI")]
    [System.Runtime.InteropServices.Guid("4a27b7d2-0e80-4ee0-a4bd-e464b0808324")]
    public class AccumulativeSwingIndexIndicator : Indicator, AccumulativeSwingIndex
    {
        [Parameter("Limit Move Value", DefaultValue = 12, MinValue = 1)]
        public int LimitMoveValue { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // The first bar starts from 0. For example, swing indices of 10, -4 and 6 give 10, 6
            // and 12. A NaN in an earlier value carries into every later one.
            var previous = index == 0 ? 0 : Result[index - 1];
            Result[index] = previous + IndicatorMath.SwingIndex(Bars, index, LimitMoveValue);
        }
    }
}
