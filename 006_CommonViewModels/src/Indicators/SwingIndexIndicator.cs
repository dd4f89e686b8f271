/*
 * Plots Wilder's swing index for each bar, computed by IndicatorMath.SwingIndex from the bar data
 * with LimitMoveValue as the limit move, and keeps no state of its own.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Wilder's swing index of each bar against the one before.
    /// </summary>
    [Indicator("Swing Index", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("SI")]
    [System.Runtime.InteropServices.Guid("0f5fcbf9-b12c-4b8a-b921-42424fc2d7f9")]
    public class SwingIndexIndicator : Indicator, SwingIndex
    {
        /// <summary>
        /// Passed unchanged to IndicatorMath.SwingIndex on every bar.
        /// </summary>
        [Parameter("Limit Move Value", DefaultValue = 12, MinValue = 1)]
        public int LimitMoveValue { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            Result[index] = IndicatorMath.SwingIndex(Bars, index, LimitMoveValue);
        }
    }
}
