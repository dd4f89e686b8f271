 /*
  * Extends the main tab base with the regular trade form of the main card.
  */
 namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    using Cards.Main;

    public interface ISymbolOverviewRegularTradeMainTabViewModel : ISymbolOverviewMainTabViewModelBase
    {
        ISymbolOverviewRegularTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }
}
