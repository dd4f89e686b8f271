/*
 * Builds one selector row view model from a symbol model.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.SymbolSelector
{
    public interface ISymbolSelectorItemViewModelFactory
    {
        ISymbolSelectorItemViewModel Create(ISymbol symbolModel);
    }
}
