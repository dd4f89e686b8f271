/*
 * Builds the positive volume index bar by bar from its own previous value, with bar 0 seeded at
 * 1000. Each later bar either keeps the previous value or scales it by the source's fractional
 * change, depending on whether tick volume rose.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Starts at 1000 and follows the source's percent change only on bars whose volume rose.
    /// </summary>
    [Indicator("Positive Volume Index", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("PVI")]
    [System.Runtime.InteropServices.Guid("329cfa08-868c-4296-9622-3c110da33c4c")]
    public class PositiveVolumeIndexIndicator : Indicator, PositiveVolumeIndex
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // Each value depends on Result[index - 1], so bars must be calculated in increasing
            // order from 0.
            if (index == 0)
            {
                Result[index] = 1000;
                return;
            }

            var previous = Result[index - 1];
            var value = Source[index];
            var previousValue = Source[index - 1];
            var volume = Bars.TickVolumes[index];
            var previousVolume = Bars.TickVolumes[index - 1];
            // Only a strict rise in volume applies the change; equal or lower volume keeps the
            // value. Example: previous 1000, source from 50 to 49, volume rose: 1000 + 1000 * (-1)
            // / 50 = 980.
            Result[index] = volume > previousVolume ? previous + previous * (value - previousValue) / previousValue : previous;
        }
    }
}
