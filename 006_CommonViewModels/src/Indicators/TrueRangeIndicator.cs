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
