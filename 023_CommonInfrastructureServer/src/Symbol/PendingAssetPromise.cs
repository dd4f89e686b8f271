/*
 * Holds one pending asset request: the promise to complete, its cancellation token, and a key. The
 * constructor used decides whether the key is a numeric Id or a Name, and the other key is left
 * null. All members are read-only after construction.
 */
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Symbol
{
    public class PendingAssetPromise
    {
        public PendingAssetPromise(long? id, [NotNull] Promise<AssetPromiseResult> promise, CancellationToken cancellationToken)
        {
            Id = id;
            Promise = promise;
            CancellationToken = cancellationToken;
        }

        public PendingAssetPromise(string name, [NotNull] Promise<AssetPromiseResult> promise, CancellationToken cancellationToken)
        {
            Name = name;
            Promise = promise;
            CancellationToken = cancellationToken;
        }
        
        public long? Id { get; }

        public string Name { get; }

        [NotNull]
        public Promise<AssetPromiseResult> Promise { get; }

        public CancellationToken CancellationToken { get; }
    }
}
