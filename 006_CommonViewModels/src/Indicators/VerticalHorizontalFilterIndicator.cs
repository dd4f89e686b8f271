/*
 * Computes the vertical horizontal filter for each bar. It divides the spread of Source over the
 * last Periods bars by the total distance travelled bar to bar. A steady one-way run gives values
 * near 1, and back-and-forth movement gives small values. Nothing is kept between calls.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The range of the last Periods values divided by the sum of their bar-to-bar moves: high in trends, low in ranges.
    /// </summary>
    [Indicator("Vertical Horizontal Filter", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("VHF")]
    [System.Runtime.InteropServices.Guid("9a1d3544-9a23-497c-8111-1c52194a86c4")]
    public class VerticalHorizontalFilterIndicator : Indicator, VerticalHorizontalFilter
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 28, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            var movement = 0.0;
            // The window starts at index - Periods + 1, and each step also reads the bar before
            // it. With Periods 3 at index 10, the moves summed are 7 to 8, 8 to 9 and 9 to 10.
            for (var i = index - Periods + 1; i <= index; i++)
            {
                movement += Math.Abs(Source[i] - Source[i - 1]);
            }

            var range = IndicatorMath.Highest(Source, index, Periods) - IndicatorMath.Lowest(Source, index, Periods);
            // Flat input makes movement zero. The check then returns 0 instead of the NaN that 0 /
            // 0 would give.
            Result[index] = movement == 0 ? 0 : range / movement;
        }
    }
}
