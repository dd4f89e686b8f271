/*
 * Returns the modify action that suits a position, desired size and trade side.
 */
using Common.Domain.Sizes;
using Common.Domain.Trade;

namespace Common.Domain.Trading.Positions.Modification
{
    public interface IModifyPositionActionService
    {
        IModifyAction GetModifyAction(
            IPosition position,
            Size desiredSize,
            TradeSide tradeSide);
    }
}
