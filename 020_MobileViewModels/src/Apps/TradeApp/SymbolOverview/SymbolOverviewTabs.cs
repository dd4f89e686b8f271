/*
 * Names the symbol overview tabs: Overview, Positions, Orders, PriceAlerts and History.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public enum SymbolOverviewTabs
    {
        Overview,
        Positions,
        Orders,
        PriceAlerts,
        History,
    }
}
