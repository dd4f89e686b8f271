/*
 * Immutable pair of trade side and order type, so both can be exposed and refreshed as one value.
 */
using Common.Domain;
using Common.Domain.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public readonly struct TradeSideAndOrderType
    {
        public TradeSideAndOrderType(TradeSide tradeSide, OrderType orderType)
        {
            TradeSide = tradeSide;
            OrderType = orderType;
        }

        public TradeSide TradeSide { get; }
        public OrderType OrderType { get; }
    }
}
