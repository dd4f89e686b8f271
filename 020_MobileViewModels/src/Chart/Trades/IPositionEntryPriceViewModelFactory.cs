/*
 * Fixes the trade entry price factory to positions, producing position entry price view models.
 */
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades
{
    public interface IPositionEntryPriceViewModelFactory : ITradeEntryPriceViewModelFactory<IPosition, IPositionEntryPriceViewModel>
    {
    }
}
