/*
 * Gives the symbol overview tab its own toolbar items provider type, adding no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolOverviewTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
