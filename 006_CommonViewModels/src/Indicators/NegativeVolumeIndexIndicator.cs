/*
 * Builds the negative volume index bar by bar from its own previous value, with bar 0 seeded at
 * 1000. Each later bar either carries the previous value forward or scales it by the source's
 * fractional change, depending on tick volume.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Starts at 1000 and follows the source's percent change only on bars whose volume fell.
    /// </summary>
    [Indicator("Negative Volume Index", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("NVI")]
    [System.Runtime.InteropServices.Guid("4902cd8f-016a-4807-82d9-513328239fa5")]
    public class NegativeVolumeIndexIndicator : Indicator, NegativeVolumeIndex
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
            // Only a strict drop in volume applies the change; equal or higher volume keeps the
            // value. Example: previous 1000, source from 100 to 102, volume fell: 1000 + 1000 * 2
            // / 100 = 1020.
            Result[index] = volume < previousVolume ? previous + previous * (value - previousValue) / previousValue : previous;
        }
    }
}
