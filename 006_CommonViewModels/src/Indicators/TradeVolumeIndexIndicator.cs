using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Running volume, added while the source rises and taken away while it falls.
    /// </summary>
    [Indicator("Trade Volume Index", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("TVI")]
    [System.Runtime.InteropServices.Guid("59d91c5b-5297-46e0-aec7-47572ce700dd")]
    public class TradeVolumeIndexIndicator : Indicator, TradeVolumeIndex
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _direction = new CalculationSeries();

        public override void Calculate(int index)
        {
            if (index == 0)
            {
                Result[index] = 0;
                _direction[index] = 1;
                return;
            }

            var change = Source[index] - Source[index - 1];
            // An unchanged price keeps the direction of the last move.
            var direction = change > 0 ? 1 : change < 0 ? -1 : _direction[index - 1];
            _direction[index] = direction;
            Result[index] = Result[index - 1] + direction * Bars.TickVolumes[index];
        }
    }
}
