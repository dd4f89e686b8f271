/*
 * Supplies the price range of one position, spanning its entry price, stop loss and take profit,
 * as a value source the chart can scale to. It yields null when no position id was given, scaling
 * to the position is off, the repository is not ready, or the position is not found.
 */
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMainThreadPositionMinMaxValueSource))]
    public partial class MainThreadPositionMinMaxValueSource : ValueSourcePerDependency<MinMax?>, IMainThreadPositionMinMaxValueSource
    {
        private readonly long? _positionId;
        private readonly IPositionRepository _positionRepository;
        private readonly bool _scaleToFitPosition;

        protected override MinMax? CalculateValue()
        {
            if (_positionId == null || !_scaleToFitPosition || !_positionRepository.IsReady)
            {
                return null;
            }

            var position = _positionRepository.GetPositionById(_positionId.Value);
            if (position == null)
            {
                return null;
            }

            // Null stop loss or take profit values are dropped. Entry 1.10, no stop loss and take
            // profit 1.20 give the range 1.10 to 1.20.
            var values = new decimal?[]
                {
                    position.EntryPrice,
                    position.StopLoss,
                    position.TakeProfit
                }
                .Where(v => v != null)
                .Select(v => (double)v!.Value)
                .ToArray();

            var minValue = values.Min(v => v);
            var maxValue = values.Max(v => v);

            return new MinMax(minValue, maxValue);
        }
    }
}
