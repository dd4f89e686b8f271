/*
 * Smooths the source with a simple average built on the first call, then averages that smoothed
 * series again with IndicatorMath.Average, splitting Periods between the two windows.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// A simple moving average of a simple moving average; the two windows together span Periods values.
    /// </summary>
    [Indicator("Triangular Moving Average", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("TMA")]
    [System.Runtime.InteropServices.Guid("384abc1d-358e-4cf3-9319-b8e936a25ad2")]
    public class TriangularMovingAverageIndicator : Indicator, TriangularMovingAverage
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private InnerIndicator _innerAverage;
        private int _outerPeriods;

        public override void Calculate(int index)
        {
            if (_innerAverage == null)
            {
                // The inner window gets ceil((Periods + 1) / 2) values and the outer window gets
                // the rest of Periods + 1. The two windows overlap by one value, so together they
                // span Periods. Example: Periods 14 gives inner 8 and outer 7; Periods 1 gives 1
                // and 1.
                _outerPeriods = Periods + 1 - (int) Math.Ceiling((Periods + 1) / 2.0);
                _innerAverage = MovingAverages.Create(MovingAverageType.Simple, Source, Periods + 1 - _outerPeriods);
            }

            // The inner average must be advanced to index before its Result is averaged, since the
            // outer window ends at index.
            _innerAverage.Calculate(index);
            Result[index] = IndicatorMath.Average(_innerAverage.Result, index, _outerPeriods);
        }
    }
}
