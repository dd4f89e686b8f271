/*
 * Computes the Hull moving average from three weighted averages. Two run over Source, one for half
 * the period and one for the full period, and the third runs over their difference. Each call
 * writes 2 * half - full into _difference before the outer average is calculated for the same
 * index.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// A weighted average over the square root of Periods of twice the half-period weighted average minus the full one.
    /// </summary>
    [Indicator("Hull Moving Average", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("HMA")]
    [System.Runtime.InteropServices.Guid("3efe6ed0-fd94-4b86-bd9c-2a99eef1c006")]
    public class HullMovingAverageIndicator : Indicator, HullMovingAverage
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _difference = new CalculationSeries();
        private InnerIndicator _halfAverage;
        private InnerIndicator _fullAverage;
        private InnerIndicator _hull;

        public override void Calculate(int index)
        {
            if (_hull == null)
            {
                // Periods 1 would give a half period of 0, so the length is kept at 1 or more.
                _halfAverage = MovingAverages.Create(MovingAverageType.Weighted, Source, Math.Max(1, Periods / 2));
                _fullAverage = MovingAverages.Create(MovingAverageType.Weighted, Source, Periods);
                // Example: Periods 14 gives a half length of 7 and an outer length of (int)
                // sqrt(14) = 3.
                _hull = MovingAverages.Create(MovingAverageType.Weighted, _difference, Math.Max(1, (int) Math.Sqrt(Periods)));
            }

            _difference[index] = 2 * _halfAverage.Calculate(index) - _fullAverage.Calculate(index);
            Result[index] = _hull.Calculate(index);
        }
    }
}
