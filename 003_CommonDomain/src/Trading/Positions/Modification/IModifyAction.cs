/*
 * One kind of position change. IsMatch tests a position, desired size and side against it, and
 * CreateCommand builds the corresponding trade command.
 */
using Common.Domain.Sizes;
using Common.Domain.Trading.Commands;
using Common.Domain.Trade;

namespace Common.Domain.Trading.Positions.Modification
{
    public interface IModifyAction
    {
        ModifyActionType ModifyActionType { get; }
        bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide);
        ITradeCommand CreateCommand(IModifyActionParams modifyActionParams);
    }
}
