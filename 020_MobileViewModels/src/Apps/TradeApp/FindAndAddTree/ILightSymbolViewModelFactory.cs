/*
 * Creates a symbol row from the symbol, a selection mode and the full-screen parent.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public interface ILightSymbolViewModelFactory
    {
        ILightSymbolViewModel Create(ILightSymbol symbol, SymbolSelection symbolSelection, IFullScreenViewModel parentViewModel);
    }
}
