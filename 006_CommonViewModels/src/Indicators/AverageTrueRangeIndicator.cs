/*
 * Computes a moving average of each bar's true range. On the first call Calculate builds the
 * average over the private _trueRange series; every call then writes this bar's true range into
 * that series and only after that asks the average for the same index.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The moving average of the true range.
    /// </summary>
    [Indicator("Average True Range", IsOverlay = false)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("ATR")]
    [System.Runtime.InteropServices.Guid("19450319-3e37-413c-93ec-6504cfe596d3")]
    public class AverageTrueRangeIndicator : Indicator, AverageTrueRange
    {
        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Parameter("MA Type", DefaultValue = MovingAverageType.Exponential)]
        public MovingAverageType MaType { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _trueRange = new CalculationSeries();
        private InnerIndicator _average;

        public override void Calculate(int index)
        {
            if (_average == null)
            {
                _average = MovingAverages.Create(MaType, _trueRange, Periods);
            }

            // This must run before the average is calculated, because the average reads _trueRange
            // at this index.
            _trueRange[index] = IndicatorMath.TrueRange(Bars, index);
            Result[index] = _average.Calculate(index);
        }
    }
}
