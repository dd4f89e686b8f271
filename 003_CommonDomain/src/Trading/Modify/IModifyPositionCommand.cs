/*
 * Command that changes a position's protections. Three flags tell which of stop loss, take profit
 * and trailing stop loss it alters.
 */
using Common.Domain.Protection;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading.Modify
{
    public interface IModifyPositionCommand : ITradeCommand
    {
        long PositionId { get; }
        decimal? TakeProfitProtection { get; }
        bool IsStopLossChanged { get; }
        bool IsTakeProfitChanged { get; }
        bool IsTrailingStopLossChanged { get; }
        AbsoluteStopLoss AbsoluteStopLoss { get; }
    }
}
