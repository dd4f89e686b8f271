/*
 * Builds stop-loss and take-profit protections for an order, either from an explicit nullable
 * level or from the order alone.
 */
using Common.Domain.Trading.Orders;

namespace Common.Domain.Protection
{
    public interface IOrderProtectionFactory
    {
        IStopLoss CreateStopLoss(decimal? stopLoss, IOrder order);

        IStopLoss CreateStopLoss(IOrder order);

        TakeProfitProtection? CreateTakeProfit(decimal? takeProfit, IOrder order);

        TakeProfitProtection? CreateTakeProfit(IOrder order);
    }
}
