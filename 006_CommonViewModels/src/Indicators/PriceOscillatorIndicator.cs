/*
 * Plots the short moving average of the source minus the long one, both of the chosen MA type. The
 * two averages are built once on the first Calculate call and then advanced together on every bar.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The short moving average minus the long one.
    /// </summary>
    [Indicator("Price Oscillator", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("PO")]
    [System.Runtime.InteropServices.Guid("b90e1507-0edb-40de-bc40-d19ed20569d9")]
    public class PriceOscillatorIndicator : Indicator, PriceOscillator
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Long Cycle", DefaultValue = 22, MinValue = 1)]
        public int LongCycle { get; set; }

        [Parameter("Short Cycle", DefaultValue = 14, MinValue = 1)]
        public int ShortCycle { get; set; }

        [Parameter("MA Type", DefaultValue = MovingAverageType.Simple)]
        public MovingAverageType MaType { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private InnerIndicator _longAverage;
        private InnerIndicator _shortAverage;

        public override void Calculate(int index)
        {
            // The averages use the parameter values in effect at the first call; changing MaType,
            // ShortCycle or LongCycle afterwards does not rebuild them. Only _longAverage is
            // tested because both averages are assigned together.
            if (_longAverage == null)
            {
                _longAverage = MovingAverages.Create(MaType, Source, LongCycle);
                _shortAverage = MovingAverages.Create(MaType, Source, ShortCycle);
            }

            // The value is positive when the short average is above the long one. Example: short
            // 101.5 and long 100.0 give 1.5.
            Result[index] = _shortAverage.Calculate(index) - _longAverage.Calculate(index);
        }
    }
}
