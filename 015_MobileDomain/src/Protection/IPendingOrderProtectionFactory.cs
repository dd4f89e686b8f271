/*
 * Builds stop-loss or take-profit protections for a pending order.
 */
using Common.Domain.Trading.Orders;

namespace Mobile.Domain.Protection
{
    public interface IPendingOrderProtectionFactory
    {
        IPendingOrderProtection CreateStopLossProtection(IOrder order);
        IPendingOrderProtection CreateTakeProfitProtection(IOrder order);
    }
}
