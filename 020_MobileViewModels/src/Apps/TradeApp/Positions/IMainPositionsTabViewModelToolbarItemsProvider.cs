/*
 * Toolbar provider for the main positions tab, built on the positions provider type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IMainPositionsTabViewModelToolbarItemsProvider : IPositionsTabViewModelToolbarItemsProvider
    {
    }
}
