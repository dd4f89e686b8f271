/*
 * Measures how far the bar midpoint moves relative to volume per unit of range, then smooths the
 * result. Each call stores this bar's raw value in _ease before the moving average, created on the
 * first call, is calculated for the same index.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The averaged move of the bar midpoint per unit of volume-to-range.
    /// </summary>
    [Indicator("Ease of Movement", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("EMV")]
    [System.Runtime.InteropServices.Guid("a302fcf1-cf53-4298-9f6b-5e1f86314a69")]
    public class EaseOfMovementIndicator : Indicator, EaseOfMovement
    {
        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Parameter("MA Type", DefaultValue = MovingAverageType.Simple)]
        public MovingAverageType MaType { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _ease = new CalculationSeries();
        private InnerIndicator _average;

        public override void Calculate(int index)
        {
            if (_average == null)
            {
                _average = MovingAverages.Create(MaType, _ease, Periods);
            }

            var high = Bars.HighPrices[index];
            var low = Bars.LowPrices[index];
            var volume = Bars.TickVolumes[index];
            // The midpoint of this bar minus the midpoint of the previous bar. Example: 101
            // against 100 gives a distance of 1; with volume 20000 and a range of 2 the box ratio
            // is 1, so ease is 1.
            var distance = (high + low) / 2 - (Bars.HighPrices[index - 1] + Bars.LowPrices[index - 1]) / 2;
            // The box ratio scales volume down by 10000 so the values stay readable.
            _ease[index] = high == low || volume == 0 ? 0 : distance / (volume / 10000 / (high - low));
            // The average sees the value just stored in _ease for this index.
            Result[index] = _average.Calculate(index);
        }
    }
}
