/*
 * Checks whether a stop loss, or an optional nullable take profit, matches the matching protection
 * on an order.
 */
using Common.Domain.Protection;
using Common.Domain.Trading.Orders;

namespace Common.Infrastructure.Server.Trading.Protection;

public interface ICompareProtectionService
{
    bool IsStopLossEqual(IStopLoss stopLoss, IOrder order);

    bool IsTakeProfitEqual(TakeProfitProtection? takeProfit, IOrder order);
}
