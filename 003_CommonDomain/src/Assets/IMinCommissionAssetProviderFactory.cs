/*
 * Creates a disposable minimum-commission asset provider for a given symbol model.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
    public interface IMinCommissionAssetProviderFactory
    {
        IMinCommissionAssetProvider Create(ISymbol symbolModel);
    }
}
