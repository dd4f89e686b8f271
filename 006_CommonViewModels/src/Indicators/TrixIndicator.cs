/*
 * Chains three exponential averages over Periods, each reading the previous one's Result, all
 * built on the first call. It plots the percent change of the third average from the previous bar
 * to this one.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Percent change per bar of a triple exponential average.
    /// </summary>
    [Indicator("Trix", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("TRIX")]
    [System.Runtime.InteropServices.Guid("7de31c13-fddd-44af-a179-6e02bf361b17")]
    public class TrixIndicator : Indicator, Trix
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 15, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private InnerIndicator _first;
        private InnerIndicator _second;
        private InnerIndicator _third;

        public override void Calculate(int index)
        {
            if (_third == null)
            {
                _first = MovingAverages.Create(MovingAverageType.Exponential, Source, Periods);
                _second = MovingAverages.Create(MovingAverageType.Exponential, _first.Result, Periods);
                _third = MovingAverages.Create(MovingAverageType.Exponential, _second.Result, Periods);
            }

            // The stages are advanced in chain order so that each one reads a value already
            // written at index.
            _first.Calculate(index);
            _second.Calculate(index);
            var value = _third.Calculate(index);
            // The previous value comes from the third average's own Result series, filled on the
            // bar before. Example: 200 then 201 gives (201 - 200) / 200 * 100 = 0.5.
            var previous = _third.Result[index - 1];
            Result[index] = (value - previous) / previous * 100;
        }
    }
}
