/*
 * Gives the symbol overview chart card a separate type over the embedded chart contract.
 */
using Mobile.ViewModels.Chart.EmbeddedChart;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewChartCardViewModel : IEmbeddedChartViewModel
    {
    }
}
