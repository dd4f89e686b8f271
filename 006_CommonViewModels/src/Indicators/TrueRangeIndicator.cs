/*
 * Plots, for each bar, the true range computed by IndicatorMath.TrueRange from the bar data, with
 * no state kept between bars.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The bar's range stretched to the previous close.
    /// </summary>
    [Indicator("True Range", IsOverlay = false)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("TR")]
    [System.Runtime.InteropServices.Guid("3bc3a72e-b6ca-4574-a9b5-3feeec28c4be")]
    public class TrueRangeIndicator : Indicator, TrueRange
    {
        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            Result[index] = IndicatorMath.TrueRange(Bars, index);
        }
    }
}
