/*
 * Fixes the chart protection factory base to position protections, with no added members.
 */
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public interface IChartPositionProtectionViewModelFactory : IChartProtectionViewModelFactoryBase<IPositionProtection>
    {
    }
}
