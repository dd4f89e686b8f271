/*
 * Types the chart position as a chart trade view model over positions and position entry price
 * view models.
 */
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    public interface IChartPositionViewModel : IChartTradeViewModel<IPositionEntryPriceViewModel, IPosition>
    {
    }
}
