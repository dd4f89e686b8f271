/*
 * Intermediate toolbar provider type that the main and symbol positions providers extend.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IPositionsTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
