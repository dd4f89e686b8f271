/*
 * Serves symbol descriptions by id, first from an in-memory cache and otherwise through
 * ISymbolDescriptionLoader. Readiness comes from the loader through ReadyStatusWrapper, and
 * GetAsync throws when the repository is not ready. Each call returns a Promise: on a cache hit it
 * is completed before being returned, otherwise the loader's success or failure completes it
 * later. Only non-null loaded descriptions are put into the cache.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.SymbolDescription;
using Core.Container;
using Core.Container.Attributes;
using Common.Infrastructure.Services;
using System.Threading;

namespace Common.Infrastructure.Server.SymbolDescription
{
    [Export(InstanceKind.Single, typeof(ISymbolDescriptionRepository))]
    public class SymbolDescriptionRepository : ReadyStatusWrapper, ISymbolDescriptionRepository
    {
        private readonly ICache<long, ISymbolDescription> _cache;
        private readonly ISymbolDescriptionLoader _symbolDescriptionLoader;

        public SymbolDescriptionRepository(ISymbolDescriptionLoader symbolDescriptionLoader,
            IFactory<ICache<long, ISymbolDescription>> cacheFactory) : base(symbolDescriptionLoader)
        {
            _symbolDescriptionLoader = symbolDescriptionLoader;

            _cache = cacheFactory.Create();
            _cache.Initialize(5);
        }

        public Promise<SymbolDescriptionResult> GetAsync(long symbolId, CancellationToken cancellationToken)
        {
            // Throws InvalidOperationException before any cache or loader access when not ready.
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(SymbolDescriptionRepository));

            var promise = new Promise<SymbolDescriptionResult>(cancellationToken);

            var symbolDescriptionFromCache = _cache.TryGet(symbolId);

            // A cache hit completes the promise before it is returned, so handlers attached
            // afterwards see an already completed promise.
            if (symbolDescriptionFromCache.IsSuccess)
            {
                promise.RaiseCompleted(new SymbolDescriptionResult(true, symbolDescriptionFromCache.Value));
                return promise;
            }

            _symbolDescriptionLoader.LoadAsync(symbolId, cancellationToken)
                .OnSuccess(symbolDescriptionResult => OnSymbolDescriptionLoaded(symbolId, symbolDescriptionResult, promise))
                .OnFailure(() =>
                {
                    // Loader failure is reported as an unsuccessful result with a null
                    // description.
                    promise.RaiseCompleted(new SymbolDescriptionResult(false, null));
                });

            return promise;
        }

        private void OnSymbolDescriptionLoaded(long symbolId, SymbolDescriptionResult symbolDescriptionResult,
            Promise<SymbolDescriptionResult> promise)
        {
            var symbolDescription = symbolDescriptionResult.SymbolDescription;

            // A null description is not cached, so the next request for the same id goes to the
            // loader again.
            if (symbolDescription != null)
                _cache.Put(symbolId, symbolDescription);

            // Success is reported even when the loaded description is null, so callers must check
            // the description itself.
            promise.RaiseCompleted(new SymbolDescriptionResult(true, symbolDescription));
        }
    }
}
