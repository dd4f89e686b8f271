/*
 * Removes the trend from Source by subtracting a moving average taken from earlier bars. The
 * average is created on the first call, brought up to date for this index, and then read back
 * Periods / 2 + 1 bars in the past.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The source minus its moving average from Periods / 2 + 1 bars back.
    /// </summary>
    [Indicator("Detrended Price Oscillator", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("DPO")]
    [System.Runtime.InteropServices.Guid("7ac9d40f-e72c-42d1-a0d5-d82c602124ac")]
    public class DetrendedPriceOscillatorIndicator : Indicator, DetrendedPriceOscillator
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 21, MinValue = 1)]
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

            // The return value is ignored. Only the average's Result series is read, and at an
            // earlier index.
            _average.Calculate(index);
            // The shift uses integer division. With Periods 21 it is 21 / 2 + 1 = 11 bars.
            Result[index] = Source[index] - _average.Result[index - (Periods / 2 + 1)];
        }
    }
}
