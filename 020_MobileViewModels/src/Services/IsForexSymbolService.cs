/*
 * Treats a symbol as forex only when both its base and quote assets have AssetType.Currency; a
 * currency paired with any other asset type is not forex.
 */
namespace Mobile.ViewModels.Services
{
    using Common.Domain.Symbols;

    using Core.Container.Attributes;

    [Export(InstanceKind.Single, typeof(IIsForexSymbolService))]
    public class IsForexSymbolService : IIsForexSymbolService
    {
        public bool IsForexSymbol(ISymbol symbol)
        {
            return symbol.BaseAsset.AssetType == AssetType.Currency
                && symbol.QuoteAsset.AssetType == AssetType.Currency;
        }
    }
}
