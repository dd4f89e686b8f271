/*
 * Toolbar provider for the symbol positions tab, built on the positions provider type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface ISymbolPositionsTabViewModelToolbarItemsProvider : IPositionsTabViewModelToolbarItemsProvider
    {
    }
}
