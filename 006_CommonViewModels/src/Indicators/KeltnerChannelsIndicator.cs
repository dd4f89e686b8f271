/*
 * Draws a moving average of the close with bands a multiple of the average true range above and
 * below it. Both averages are created together on the first call from the parameters current then.
 * The average of the close reads the bar series directly. The range average reads _trueRange,
 * which each call fills for this bar before the averages run.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// A moving average of the close with bands BandDistance average true ranges away.
    /// </summary>
    [Indicator("Keltner Channels", IsOverlay = true)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("KC")]
    [System.Runtime.InteropServices.Guid("80a7fdca-bf8d-432d-800c-e7937ef236f4")]
    public class KeltnerChannelsIndicator : Indicator, KeltnerChannels
    {
        [Parameter("MA Period", DefaultValue = 20, MinValue = 1)]
        public int MaPeriod { get; set; }

        [Parameter("MA Type", DefaultValue = MovingAverageType.Simple)]
        public MovingAverageType MaType { get; set; }

        [Parameter("ATR Period", DefaultValue = 10, MinValue = 1)]
        public int AtrPeriod { get; set; }

        [Parameter("ATR MA Type", DefaultValue = MovingAverageType.Simple)]
        public MovingAverageType AtrMaType { get; set; }

        [Parameter("Band Distance", DefaultValue = 2.0, MinValue = 0, Step = 0.1)]
        public double BandDistance { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Main { get; set; }

        [Output("Upper")]
        public IndicatorDataSeries Top { get; set; }

        [Output("Lower")]
        public IndicatorDataSeries Bottom { get; set; }

        private readonly CalculationSeries _trueRange = new CalculationSeries();
        /// <summary>
        /// Only _average is tested for null, so both fields must always be assigned together.
        /// </summary>
        private InnerIndicator _average;
        private InnerIndicator _averageTrueRange;

        public override void Calculate(int index)
        {
            if (_average == null)
            {
                _average = MovingAverages.Create(MaType, Bars.ClosePrices, MaPeriod);
                _averageTrueRange = MovingAverages.Create(AtrMaType, _trueRange, AtrPeriod);
            }

            // Must precede the range average's calculation, which reads this index.
            _trueRange[index] = IndicatorMath.TrueRange(Bars, index);
            var main = _average.Calculate(index);
            // Example: an ATR of 0.5 with BandDistance 2 puts the bands 1.0 from the main line;
            // BandDistance 0 puts them on it.
            var distance = BandDistance * _averageTrueRange.Calculate(index);
            Main[index] = main;
            Top[index] = main + distance;
            Bottom[index] = main - distance;
        }
    }
}
