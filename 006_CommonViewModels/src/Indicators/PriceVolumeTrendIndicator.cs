/*
 * Accumulates each bar's tick volume scaled by the source's fractional change from the bar before,
 * starting from 0 at bar 0.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Running volume weighted by the source's percent change.
    /// </summary>
    [Indicator("Price Volume Trend", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("PVT")]
    [System.Runtime.InteropServices.Guid("95f664fe-73b3-4621-ae0e-3dca6135d7d0")]
    public class PriceVolumeTrendIndicator : Indicator, PriceVolumeTrend
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // Each value adds onto Result[index - 1], so bars must be calculated in order from 0.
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
            // Every bar contributes, whatever its volume did. Example: previous 500, volume 1000,
            // source from 100 to 101: 500 + 1000 * 1 / 100 = 510.
            Result[index] = previous + volume * (value - previousValue) / previousValue;
        }
    }
}
