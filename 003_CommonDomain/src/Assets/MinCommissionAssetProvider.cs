using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
    /// <summary>
    /// Gives the asset a symbol's minimum commission is paid in, looked up by the symbol's
    /// MinCommissionAssetName.
    /// </summary>
    public class MinCommissionAssetProvider : AssetByNameProviderBase, IMinCommissionAssetProvider
    {
        public MinCommissionAssetProvider(IAssetRepository assetRepository, ISymbol symbol)
            : base(assetRepository, symbol.MinCommissionAssetName)
        {
        }

        IAsset IMinCommissionAssetProvider.Asset => Asset;
    }
}
