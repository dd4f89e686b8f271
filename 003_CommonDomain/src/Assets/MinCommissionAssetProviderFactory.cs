/*
 * A single exported factory that keeps one asset repository and passes it, with the given symbol,
 * to a new MinCommissionAssetProvider on every call. Providers are not cached, so two calls for
 * the same symbol give two instances.
 */
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.Domain.Assets
{
    [Export(InstanceKind.Single, typeof(IMinCommissionAssetProviderFactory))]
    public class MinCommissionAssetProviderFactory : IMinCommissionAssetProviderFactory
    {
        private readonly IAssetRepository _assetRepository;

        public MinCommissionAssetProviderFactory(IAssetRepository assetRepository)
        {
            _assetRepository = assetRepository;
        }

        public IMinCommissionAssetProvider Create(ISymbol symbolModel)
        {
            return new MinCommissionAssetProvider(_assetRepository, symbolModel);
        }
    }
}
