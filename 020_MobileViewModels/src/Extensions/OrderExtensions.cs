/*
 * Combines a pending order's type and trade side into one value in two steps: the order type is
 * first reduced to a pending order type, then a switch for each side picks the buy or sell
 * variant. Any side other than Buy or Sell, and any pending type other than Limit, Stop or
 * StopLimit, throws.
 */
using System;
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Trading.Orders;
using Common.Domain.Trade;
using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.ViewModels.Extensions
{
    public static class OrderExtensions
    {
        public static PendingOrderTypeWithTradeSide ExtractPendingOrderTypeWithTradeSide(this IOrder order)
        {
            // Example: a sell order of stop type becomes Stop here and then SellStop in
            // TakeForSellOrder.
            var pendingOrderType = order.OrderType.ToPendingOrderType();
            switch (order.TradeSide)
            {
                case TradeSide.Buy:
                    return TakeForBuyOrder(pendingOrderType);

                case TradeSide.Sell:
                    return TakeForSellOrder(pendingOrderType);

                default:
                    // nameof yields just "TradeSide" as the parameter name in the exception.
                    throw new ArgumentOutOfRangeException(nameof(order.TradeSide));
            }
        }

        private static PendingOrderTypeWithTradeSide TakeForBuyOrder(PendingOrderType pendingOrderType)
        {
            switch (pendingOrderType)
            {
                case PendingOrderType.Limit:
                    return PendingOrderTypeWithTradeSide.BuyLimit;
                case PendingOrderType.Stop:
                    return PendingOrderTypeWithTradeSide.BuyStop;
                case PendingOrderType.StopLimit:
                    return PendingOrderTypeWithTradeSide.BuyStopLimit;
                // Only the three pending types are mapped, and any other value from
                // ToPendingOrderType ends here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static PendingOrderTypeWithTradeSide TakeForSellOrder(PendingOrderType pendingOrderType)
        {
            switch (pendingOrderType)
            {
                case PendingOrderType.Limit:
                    return PendingOrderTypeWithTradeSide.SellLimit;
                case PendingOrderType.Stop:
                    return PendingOrderTypeWithTradeSide.SellStop;
                case PendingOrderType.StopLimit:
                    return PendingOrderTypeWithTradeSide.SellStopLimit;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
