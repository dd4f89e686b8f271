/*
 * Splits each bar's change in the source into a gain series and a loss series, smooths both with
 * Wilder smoothing over Periods, and turns their ratio into a value from 0 to 100. The two
 * smoothers are created on the first call and read these private series. Each bar's gain and loss
 * must therefore be written before the smoothers are advanced for that index.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Wilder's RSI: the smoothed gains against the smoothed losses of the last Periods bars, from 0 to 100.
    /// </summary>
    [Indicator("Relative Strength Index", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("RSI")]
    [Levels(30, 70)]
    [System.Runtime.InteropServices.Guid("74111d94-3dcd-46ec-a9ae-66edefa93628")]
    public class RelativeStrengthIndexIndicator : Indicator, RelativeStrengthIndex
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _gains = new CalculationSeries();
        private readonly CalculationSeries _losses = new CalculationSeries();
        private InnerIndicator _averageGain;
        private InnerIndicator _averageLoss;

        public override void Calculate(int index)
        {
            if (_averageGain == null)
            {
                _averageGain = MovingAverages.Create(MovingAverageType.WilderSmoothing, _gains, Periods);
                _averageLoss = MovingAverages.Create(MovingAverageType.WilderSmoothing, _losses, Periods);
            }

            // The first bar has no change, so its gain and loss stay unknown.
            var change = Source[index] - Source[index - 1];
            // A rise gives a positive gain and zero loss, and a fall gives the reverse. No change
            // gives zero to both, and a NaN change stays NaN in both.
            _gains[index] = double.IsNaN(change) ? double.NaN : Math.Max(change, 0);
            _losses[index] = double.IsNaN(change) ? double.NaN : Math.Max(-change, 0);
            var averageGain = _averageGain.Calculate(index);
            var averageLoss = _averageLoss.Calculate(index);

            // NaN in either average keeps the result NaN, and a zero average loss gives 100.
            // Example: average gain 2 and average loss 1 give 100 - 100 / 3 ≈ 66.7.
            Result[index] = double.IsNaN(averageGain) || double.IsNaN(averageLoss)
                ? double.NaN
                : averageLoss == 0 ? 100 : 100 - 100 / (1 + averageGain / averageLoss);
        }
    }
}
