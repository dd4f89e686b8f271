/*
 * Builds the combined trade view from a symbol context, both button states and a method name; it
 * takes no size context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Trade
{
    public interface ISymbolTradeWithInfoViewModelFactory
    {
        ISymbolTradeWithInfoViewModel Create(ISymbolContext symbolContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus, string methodName);
    }
}
