using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.Domain.Assets
{
    /// <summary>
    /// Gives the US dollar asset, looked up by its name.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IUsdAssetProvider))]
    public class UsdAssetProvider : AssetByNameProviderBase, IUsdAssetProvider
    {
        private const string UsdAssetName = "USD";

        public UsdAssetProvider(IAssetRepository assetRepository) : base(assetRepository, UsdAssetName)
        {
        }

        public IAsset UsdAsset => Asset;
    }
}
