/*
 * Draws a moving average of Source with a band above and below it, each StandardDeviations
 * standard deviations away. The average is created on the first Calculate call from the MaType and
 * Periods values current at that time, so later changes to them do not reach this instance. The
 * deviation is measured around the average just computed.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// A moving average with bands StandardDeviations standard deviations above and below it.
    /// </summary>
    [Indicator("Bollinger Bands", IsOverlay = true)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("BB")]
    [System.Runtime.InteropServices.Guid("8eceeb8d-8b0d-480c-b67c-1c58d4f1b3d5")]
    public class BollingerBandsIndicator : Indicator, BollingerBands
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 20, MinValue = 1)]
        public int Periods { get; set; }

        [Parameter("Standard Deviations", DefaultValue = 2, MinValue = 0.1, Step = 0.1)]
        public double StandardDeviations { get; set; }

        [Parameter("MA Type", DefaultValue = MovingAverageType.Simple)]
        public MovingAverageType MaType { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Main { get; set; }

        [Output("Top")]
        public IndicatorDataSeries Top { get; set; }

        [Output("Bottom")]
        public IndicatorDataSeries Bottom { get; set; }

        private InnerIndicator _average;

        public override void Calculate(int index)
        {
            if (_average == null)
            {
                _average = MovingAverages.Create(MaType, Source, Periods);
            }

            var main = _average.Calculate(index);
            // Example: main 100, a standard deviation of 1.5 and StandardDeviations 2 give a
            // deviation of 3, so Top is 103 and Bottom is 97.
            var deviation = StandardDeviations * IndicatorMath.StandardDeviation(Source, index, Periods, main);
            Main[index] = main;
            Top[index] = main + deviation;
            Bottom[index] = main - deviation;
        }
    }
}
