/*
 * Looks up assets by id or name asynchronously through cancellable promises, and checks
 * synchronously whether a given asset is contained.
 */
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories.Assets
{
    public interface IAssetRepository : IReadyStatusProviderExtended
    {
        IPromise<AssetPromiseResult> GetAssetByIdAsync(long assetId, CancellationToken token);

        IPromise<AssetPromiseResult> GetAssetByNameAsync(string assetName, CancellationToken token);

        bool Contains(IAsset asset);
    }
}
