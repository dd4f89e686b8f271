/*
 * Fixes the chart protection factory base to pending order protections, adding no members.
 */
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
    public interface IChartPendingOrderProtectionViewModelFactory : IChartProtectionViewModelFactoryBase<IPendingOrderProtection>
    {
    }
}
