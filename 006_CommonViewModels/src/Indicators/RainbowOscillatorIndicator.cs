/*
 * On the first call, builds a chain of Levels two-period moving averages: level 0 averages the
 * source and each later level averages the level before. On every bar it advances the chain and
 * takes the mean of the levels' outputs. It then scales the source's distance from that mean by
 * the source's high-low range over the last Levels bars.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// How far the source is from the mean of Levels stacked two-bar averages, as a percent of its range over Levels bars.
    /// </summary>
    [Indicator("Rainbow Oscillator", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("RO")]
    [System.Runtime.InteropServices.Guid("07feecc9-7571-4ce8-a760-cc44cac14bc1")]
    public class RainbowOscillatorIndicator : Indicator, RainbowOscillator
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Levels", DefaultValue = 9, MinValue = 1)]
        public int Levels { get; set; }

        [Parameter("MA Type", DefaultValue = MovingAverageType.Simple)]
        public MovingAverageType MaType { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private InnerIndicator[] _averages;

        public override void Calculate(int index)
        {
            if (_averages == null)
            {
                _averages = new InnerIndicator[Levels];
                DataSeries source = Source;
                for (var level = 0; level < Levels; level++)
                {
                    _averages[level] = MovingAverages.Create(MaType, source, 2);
                    // Feeding each level's Result into the next level stacks the smoothing, so the
                    // array order is also the order in which the levels depend on each other.
                    source = _averages[level].Result;
                }
            }

            var sum = 0.0;
            // The loop runs in array order so each level's value at index exists before the next
            // level reads it.
            foreach (var average in _averages)
            {
                sum += average.Calculate(index);
            }

            var range = IndicatorMath.Highest(Source, index, Levels) - IndicatorMath.Lowest(Source, index, Levels);
            // A flat range gives 0. Example: source 105, mean of the levels 100, range 20: 100 * 5
            // / 20 = 25.
            Result[index] = range == 0 ? 0 : 100 * (Source[index] - sum / Levels) / range;
        }
    }
}
