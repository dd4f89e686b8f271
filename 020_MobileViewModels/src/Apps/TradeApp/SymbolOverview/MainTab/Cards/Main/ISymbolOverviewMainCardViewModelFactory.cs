/*
 * Creates the symbol overview main card in a quick trade form or a regular trade form, from the
 * symbol context and the favorite and status button states. Only the quick trade form also takes a
 * method name from the caller.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    using Domain.Context;
    using Symbols.Trade;

    public interface ISymbolOverviewMainCardViewModelFactory
    {
       ISymbolOverviewQuickTradeMainCardViewModel CreateForQuickTrade(ISymbolContext symbolContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus, string methodName);
       ISymbolOverviewRegularTradeMainCardViewModel CreateForRegularTrade(ISymbolContext symbolContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus);
    }
}
