/*
 * Computes the MACD line as the short-cycle exponential average of Source minus the long-cycle
 * one. The signal line is an exponential average of that MACD line, and the histogram is the gap
 * between the two. The three averages are created together on the first call. The MACD value must
 * be stored in _macd before the signal average is calculated for the same index, since the signal
 * reads it from there.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The MACD line, its signal line and the gap between them.
    /// </summary>
    [Indicator("MACD Crossover", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("MACD")]
    [System.Runtime.InteropServices.Guid("66ea044e-f371-4597-8228-4c99c9841f1a")]
    public class MacdCrossOverIndicator : Indicator, MacdCrossOver
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Long Cycle", DefaultValue = 26, MinValue = 1)]
        public int LongCycle { get; set; }

        [Parameter("Short Cycle", DefaultValue = 12, MinValue = 1)]
        public int ShortCycle { get; set; }

        [Parameter("Signal Periods", DefaultValue = 9, MinValue = 1)]
        public int Periods { get; set; }

        [Output("MACD")]
        public IndicatorDataSeries MACD { get; set; }

        [Output("Signal", LineStyle = Core.Framework.Extension.Chart.LineStyle.Lines)]
        public IndicatorDataSeries Signal { get; set; }

        [Output("Histogram", IsHistogram = true)]
        public IndicatorDataSeries Histogram { get; set; }

        private readonly CalculationSeries _macd = new CalculationSeries();
        private InnerIndicator _longAverage;
        private InnerIndicator _shortAverage;
        private InnerIndicator _signal;

        public override void Calculate(int index)
        {
            // Only _signal is tested, so all three averages must be assigned in this one block.
            if (_signal == null)
            {
                _longAverage = MovingAverages.Create(MovingAverageType.Exponential, Source, LongCycle);
                _shortAverage = MovingAverages.Create(MovingAverageType.Exponential, Source, ShortCycle);
                _signal = MovingAverages.Create(MovingAverageType.Exponential, _macd, Periods);
            }

            var macd = _shortAverage.Calculate(index) - _longAverage.Calculate(index);
            _macd[index] = macd;
            var signal = _signal.Calculate(index);
            MACD[index] = macd;
            Signal[index] = signal;
            // Example: MACD 0.8 and signal 0.5 give a histogram of 0.3; it changes sign when the
            // two lines cross.
            Histogram[index] = macd - signal;
        }
    }
}
