/*
 * Classifies a symbol as forex or not.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Services
{
    public interface IIsForexSymbolService
    {
        bool IsForexSymbol(ISymbol symbol);
    }
}
