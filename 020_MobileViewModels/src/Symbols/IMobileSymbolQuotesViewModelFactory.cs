/*
 * Creates a disposable quotes view model bound to one symbol.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols
{
    public interface IMobileSymbolQuotesViewModelFactory
    {
        IMobileSymbolQuotesViewModel Create(ISymbol symbol);
    }
}
