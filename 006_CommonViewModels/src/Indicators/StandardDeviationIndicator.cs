/*
 * Measures the spread of the last Periods source values around a moving average of the chosen
 * type. The average is built once on the first Calculate call and advanced on every bar.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The spread of the last Periods values around their moving average.
    /// </summary>
    [Indicator("Standard Deviation", IsOverlay = false)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("SD")]
    [System.Runtime.InteropServices.Guid("00623164-74ae-4616-86f1-758065beddbb")]
    public class StandardDeviationIndicator : Indicator, StandardDeviation
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 20, MinValue = 1)]
        public int Periods { get; set; }

        [Parameter("MA Type", DefaultValue = MovingAverageType.Simple)]
        public MovingAverageType MaType { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private InnerIndicator _average;

        public override void Calculate(int index)
        {
            if (_average == null)
            {
                _average = MovingAverages.Create(MaType, Source, Periods);
            }

            // The average at index is handed to IndicatorMath.StandardDeviation along with the
            // same window length, so MaType changes the center value it receives. The average must
            // be advanced on every bar so that its own series stays filled.
            Result[index] = IndicatorMath.StandardDeviation(Source, index, Periods, _average.Calculate(index));
        }
    }
}
