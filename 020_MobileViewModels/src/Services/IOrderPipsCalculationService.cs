/*
 * Computes an order's take profit and stop loss distances in pips; either one may come back null.
 */
using Common.Domain.Trading.Orders;

namespace Mobile.ViewModels.Services
{
    public interface IOrderPipsCalculationService
    {
        decimal? GetTakeProfitProtectionInPips(IOrder order);

        decimal? GetStopLossProtectionInPips(IOrder order);
    }
}
