/*
 * Creates an affected-symbol item view model from a light symbol model.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    public interface IAffectedSymbolItemViewModelFactory
    {
        IAffectedSymbolItemViewModel Create(ILightSymbol lightSymbol);
    }
}
