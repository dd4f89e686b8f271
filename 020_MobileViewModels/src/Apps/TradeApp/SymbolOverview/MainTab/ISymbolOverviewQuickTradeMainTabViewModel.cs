/*
 * Extends the main tab base with the quick trade form of the main card.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    using Cards.Main;

    public interface ISymbolOverviewQuickTradeMainTabViewModel : ISymbolOverviewMainTabViewModelBase
    {
        ISymbolOverviewQuickTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }
}
