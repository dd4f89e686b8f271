/*
 * Creates a quotes view model for a symbol, through a factory type separate from the mobile one.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols
{
    public interface IThreadSafeSymbolQuotesViewModelFactory
    {
        IMobileSymbolQuotesViewModel Create(ISymbol symbol);
    }
}
