/*
 * Reports to analytics when a trade command adds a stop loss or take profit to a position that had
 * none of that type. The event is tracked only after the command succeeds.
 */
using Core.Container.Attributes;
using Common.Domain.Analytic;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Promises;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    [Export(InstanceKind.Single, typeof(IProtectionAdditionDetector))]
    public class ProtectionAdditionDetector : IProtectionAdditionDetector
    {
        private readonly IAnalyticService _analyticService;

        public ProtectionAdditionDetector(IAnalyticService analyticService)
        {
            _analyticService = analyticService;
        }

        public void ObserveTradeCommand(ITradeCommand tradeCommand, IPositionProtection protection, double? newProtectionPrice)
        {
            // Commands that change or remove a protection the position already has are ignored.
            if (!IsAddingProtectionCommand(protection, newProtectionPrice))
                return;

            // Tracking is attached to the command's success, so a failed command sends nothing.
            tradeCommand
                .ToAsyncAction()
                .OnSuccess(result => SendProtectionAddedEventToSegment(protection));
        }

        private static bool IsAddingProtectionCommand(IPositionProtection protection, double? newProtectionPrice)
        {
            // Example: for a stop-loss protection on a position without a stop loss, a new price
            // of 1.25 gives true and a null price gives false. If the position already has a stop
            // loss, the result is false. Any type other than StopLoss is checked against the take
            // profit instead.
            if (protection.ProtectionType == ProtectionType.StopLoss && !protection.Position.StopLoss.HasValue)
                return newProtectionPrice.HasValue;
            if (protection.ProtectionType != ProtectionType.StopLoss && !protection.Position.TakeProfit.HasValue)
                return newProtectionPrice.HasValue;

            return false;
        }

        private void SendProtectionAddedEventToSegment(IPositionProtection protection)
        {
            // The event carries the chart origin, the trade side, and whether the position has a
            // stop loss and a take profit at the moment the success callback runs.
            _analyticService.Track(new ProtectionAddedEvent("chart", protection.TradeSide, protection.Position.StopLoss.HasValue,
                                                            protection.Position.TakeProfit.HasValue));
        }
    }
}
