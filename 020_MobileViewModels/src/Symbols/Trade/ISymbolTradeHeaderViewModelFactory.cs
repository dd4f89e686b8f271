/*
 * Builds a trade header from symbol and size contexts, with the favourite and status button states
 * fixed at creation.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Trade
{
    public interface ISymbolTradeHeaderViewModelFactory
    {
        ISymbolTradeHeaderViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus);
    }
}
