/*
 * Exposes the USD asset, with Ready and NotReady events from the extended provider.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
    public interface IUsdAssetProvider : IReadyStatusProviderExtended
    {
        IAsset UsdAsset { get; }
    }
}
