/*
 * Lists pending order kinds; the names match OrderType members but the numbers differ, so convert
 * between the two by name.
 */
namespace Common.Domain.Trade
{
    public enum PendingOrderType
    {
        Limit,
        Stop,
        StopLimit,
        MarketOnOpen
    }
}
