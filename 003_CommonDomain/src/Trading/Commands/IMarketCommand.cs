/*
 * Market-order command that adds execution results to order creation: the quoted execution price,
 * executed volume, resulting position id, and relative stop-loss and take-profit protection.
 */
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Trading.Commands
{
    public interface IMarketCommand : ICreateOrderCommand, ITradeCommand
    {
        string QuantityOrVolumeString { get; }
        Quote ExecutionPrice { get; }
        decimal ExecutedVolume { get; }
        long PositionId { get; }
        string ExecutionTypeFromDoneEvent { get; }
        decimal? TakeProfitProtection { get; }
        RelativeStopLoss StopLoss { get; }
    }
}
