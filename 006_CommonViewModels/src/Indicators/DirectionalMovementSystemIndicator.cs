/*
 * Computes Wilder's directional movement system. Each call stores this bar's upward move, downward
 * move and true range, and smooths all three with Wilder smoothing. The smoothed moves become DI+
 * and DI- as percents of the smoothed range, and their normalized gap feeds a fourth Wilder
 * average that becomes ADX. All four averages are created together on the first call. Each input
 * series must be written before its average is calculated for the same index.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Wilder's directional indicators and the average directional index.
    /// </summary>
    [Indicator("Directional Movement System", IsOverlay = false)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("DMS")]
    [System.Runtime.InteropServices.Guid("684898ff-c42e-47ea-8760-84a037b72ea7")]
    public class DirectionalMovementSystemIndicator : Indicator, DirectionalMovementSystem
    {
        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("ADX")]
        public IndicatorDataSeries ADX { get; set; }

        [Output("DI+")]
        public IndicatorDataSeries DIPlus { get; set; }

        [Output("DI-")]
        public IndicatorDataSeries DIMinus { get; set; }

        private readonly CalculationSeries _plusMovement = new CalculationSeries();
        private readonly CalculationSeries _minusMovement = new CalculationSeries();
        private readonly CalculationSeries _trueRange = new CalculationSeries();
        private readonly CalculationSeries _directionalIndex = new CalculationSeries();
        private InnerIndicator _smoothedPlus;
        private InnerIndicator _smoothedMinus;
        private InnerIndicator _smoothedRange;
        private InnerIndicator _adx;

        public override void Calculate(int index)
        {
            // Only _adx is tested, so all four averages must be assigned in this one block.
            if (_adx == null)
            {
                _smoothedPlus = MovingAverages.Create(MovingAverageType.WilderSmoothing, _plusMovement, Periods);
                _smoothedMinus = MovingAverages.Create(MovingAverageType.WilderSmoothing, _minusMovement, Periods);
                _smoothedRange = MovingAverages.Create(MovingAverageType.WilderSmoothing, _trueRange, Periods);
                _adx = MovingAverages.Create(MovingAverageType.WilderSmoothing, _directionalIndex, Periods);
            }

            var up = Bars.HighPrices[index] - Bars.HighPrices[index - 1];
            var down = Bars.LowPrices[index - 1] - Bars.LowPrices[index];
            // Only the larger of the two moves counts, and only when it is positive; the first bar
            // has no previous bar and gets NaN. Example: up 2 and down 1 give plus 2 and minus 0.
            _plusMovement[index] = index == 0 ? double.NaN : up > down && up > 0 ? up : 0;
            _minusMovement[index] = index == 0 ? double.NaN : down > up && down > 0 ? down : 0;
            _trueRange[index] = index == 0 ? double.NaN : IndicatorMath.TrueRange(Bars, index);

            var range = _smoothedRange.Calculate(index);
            var plus = range == 0 ? 0 : 100 * _smoothedPlus.Calculate(index) / range;
            var minus = range == 0 ? 0 : 100 * _smoothedMinus.Calculate(index) / range;
            // Example: plus 30 and minus 10 give 100 * 20 / 40 = 50; equal lines give 0.
            _directionalIndex[index] = plus + minus == 0 ? 0 : 100 * Math.Abs(plus - minus) / (plus + minus);

            DIPlus[index] = plus;
            DIMinus[index] = minus;
            ADX[index] = _adx.Calculate(index);
        }
    }
}
