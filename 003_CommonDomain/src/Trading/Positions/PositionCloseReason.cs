/*
 * Why a position closed: a plain close, stop loss, take profit or stop-out.
 */
namespace Common.Domain.Trading.Positions
{
    public enum PositionCloseReason
    {
        Closed,
        StopLoss,
        TakeProfit,
        StopOut
    }
}
