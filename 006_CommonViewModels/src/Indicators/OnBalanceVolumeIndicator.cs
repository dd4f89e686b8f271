/*
 * Keeps a running total of tick volume, seeded at 0 on bar 0. Each bar adds its volume when the
 * source rose from the previous value, subtracts it when the source fell, and changes nothing when
 * the source is unchanged.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Running volume, added on up bars and taken away on down bars.
    /// </summary>
    [Indicator("On Balance Volume", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("OBV")]
    [System.Runtime.InteropServices.Guid("8d7007a4-e81f-4435-90b8-fe84e30e1127")]
    public class OnBalanceVolumeIndicator : Indicator, OnBalanceVolume
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            if (index == 0)
            {
                Result[index] = 0;
                return;
            }

            var previous = Result[index - 1];
            var value = Source[index];
            var previousValue = Source[index - 1];
            var volume = Bars.TickVolumes[index];
            var previousVolume = Bars.TickVolumes[index - 1];
            // Example: previous total 5000, source from 10.0 to 10.2, volume 800 gives 5800; had
            // the source fallen, 4200. Each value reads the previous result, so bars must be
            // processed in order from 0.
            Result[index] = value > previousValue ? previous + volume : value < previousValue ? previous - volume : previous;
        }
    }
}
