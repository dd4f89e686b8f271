/*
 * Serves autochartists per symbol from an in-memory cache and falls back to the loader. GetAsync
 * throws when not ready. It then either completes the returned promise at once from a live cache
 * entry, or asks the loader and completes the promise when the load finishes. Only non-empty
 * results are cached, keyed by symbol alias and stamped with local time, so an empty or failed
 * load is requested again on the next call. Expired entries are removed only when they are looked
 * up.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Autochartist;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.Autochartist
{
    [Export(InstanceKind.Single, typeof(IAutochartistRepository))]
    public class AutochartistRepository : ReadyStatusWrapper, IAutochartistRepository
    {
        private readonly IAutochartistLoader _autochartistLoader;
        private readonly ILocalTimeService _localTimeService;
        private readonly Dictionary<string, AutochartistCacheItem> _autochartistsCacheByAsset = new Dictionary<string, AutochartistCacheItem>();

        public AutochartistRepository(IAutochartistLoader autochartistLoader, ILocalTimeService localTimeService) 
            : base(autochartistLoader)
        {
            _autochartistLoader = autochartistLoader;
            _localTimeService = localTimeService;
        }

        public Promise<LoadingAutochartistResult> GetAsync(string symbolAlias, IPublicCancellationToken cancellationToken)
        {
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(AutochartistRepository));

            var publicPromise = new Promise<LoadingAutochartistResult>(cancellationToken);

            var cachedAutochartists = new List<IAutochartist>();
            // The list is filled only when a live entry exists, and the result gets a new array,
            // so callers cannot alter the cached array through it.
            if (GetFromCacheIfPossible(symbolAlias, cachedAutochartists))
            {
                publicPromise.RaiseCompleted(new LoadingAutochartistResult(true, cachedAutochartists.ToArray()));
                return publicPromise;
            }

            _autochartistLoader.LoadAsync(symbolAlias, cancellationToken)
                .OnCompleted(newsResult =>
                    {
                        var result = newsResult.Autochartists;

                        if (result.Any())
                        {
                            // Example: a load returning three patterns is cached, and a repeat
                            // call for the same symbol within five minutes is answered from the
                            // cache without a request.
                            AddToCache(symbolAlias, result);
                        }

                        // The loader's result is passed on as is, including its success flag.
                        publicPromise.RaiseCompleted(newsResult);
                    }
                );

            return publicPromise;
        }

        private void AddToCache(string symbolAlias, IEnumerable<IAutochartist> autochartists)
        {
            _autochartistsCacheByAsset[symbolAlias] = new AutochartistCacheItem(_localTimeService.LocalNow, autochartists.ToArray());
        }

        private bool GetFromCacheIfPossible(string symbolAlias, List<IAutochartist> result)
        {
            if (!ExistsInCache(symbolAlias))
            {
                return false;
            }

            result.AddRange(_autochartistsCacheByAsset[symbolAlias].Autochartists);

            return true;
        }

        private bool ExistsInCache(string symbolAlias)
        {
            if (!_autochartistsCacheByAsset.ContainsKey(symbolAlias))
            {
                return false;
            }

            // Storing and expiry checks both use LocalNow. An expired entry is removed here, so
            // the caller goes on to a fresh load.
            if (!_autochartistsCacheByAsset[symbolAlias].IsExpired(_localTimeService.LocalNow))
            {
                return true;
            }

            _autochartistsCacheByAsset.Remove(symbolAlias);

            return false;
        }
    }
}
