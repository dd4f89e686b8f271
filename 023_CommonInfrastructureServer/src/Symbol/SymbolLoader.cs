/*
 * Turns symbol keys into promises of symbol models, using one server request for each batch of
 * keys that are not yet cached. A subclass supplies the request message for a key batch and the
 * per-key promise over that request. Every created promise is cached by key, so asking again for
 * the same key reuses the earlier promise, whether it is still pending or already settled. The
 * cache is cleared whenever the communicator's readiness changes. LoadSymbols sends a cancellable
 * request directly and skips both the cache and the readiness check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Common.Infrastructure.Server.Repositories.Symbols;

namespace Common.Infrastructure.Server.Symbol
{
    public abstract class SymbolLoader<TKey> : ISymbolLoader<TKey>
    {
        /// <summary>
        /// Holds one promise per key for the current communicator session.
        /// </summary>
        private readonly Dictionary<TKey, IPromise<GetSymbolPromiseResult>> _promisesCache = new Dictionary<TKey, IPromise<GetSymbolPromiseResult>>();

        private readonly IGetSeveralSymbolsPromiseFactory _getSeveralSymbolsPromiseFactory;
        private readonly IServerCommunicator _serverCommunicator;

        protected SymbolLoader(IServerCommunicator serverCommunicator, IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory)
        {
            _serverCommunicator = serverCommunicator;
            _getSeveralSymbolsPromiseFactory = getSeveralSymbolsPromiseFactory;

            _serverCommunicator.IsReadyChanged += OnCommunicatorReadyChanged;
        }

        public IPromise<GetSeveralSymbolModelsPromiseResult> GetOrLoadSymbols(IEnumerable<TKey> keys)
        {
            // When the communicator is not ready, no request is sent and a failed result is
            // returned at once.
            if (!_serverCommunicator.IsReady)
                return CreateFailedPromise();

            var symbolKeysArray = keys as TKey[] ?? keys.ToArray();

            // Cached promises must be collected before new ones are created and cached. Otherwise
            // a newly requested key would be found in the cache too and appear twice.
            var cachedPromises = GetCachedPromises(symbolKeysArray);
            var promisesToRequest = CreateAndCacheNewPromises(symbolKeysArray);

            // Cached promises come first, so results do not follow input order. For keys C, A, B
            // with only A cached, the order is A, C, B.
            var resulPromises = cachedPromises.Concat(promisesToRequest).ToArray();

            return _getSeveralSymbolsPromiseFactory.CreateFromPromises(resulPromises);
        }

        public IPromise<GetSeveralSymbolModelsPromiseResult> LoadSymbols(IEnumerable<TKey> keys,
            CancellationToken cancellationToken)
        {
            var request = CreateRequestByKeys(keys);

            var requestPromise = _serverCommunicator.SendRequestAsPromise(request, cancellationToken);
            return _getSeveralSymbolsPromiseFactory.CreateFromRequestPromise(requestPromise);
        }

        private void OnCommunicatorReadyChanged()
        {
            // The cache is cleared on both transitions, so promises from an earlier session are
            // never reused.
            _promisesCache.Clear();
        }

        protected abstract IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(TKey symbolKey,
            IPromise<PromiseResultWithResponse> requestPromise);

        private IEnumerable<IPromise<GetSymbolPromiseResult>> GetCachedPromises(IEnumerable<TKey> uniqueKeys)
        {
            return uniqueKeys.Where(key => _promisesCache.ContainsKey(key)).Select(key => _promisesCache[key]).ToList();
        }

        private IEnumerable<IPromise<GetSymbolPromiseResult>> CreateAndCacheNewPromises(
            IEnumerable<TKey> uniqueSymbolKeys)
        {
            var symbolKeysToRequest = GetSymbolKeysToRequest(uniqueSymbolKeys);

            var resultPromises = new List<IPromise<GetSymbolPromiseResult>>();

            // If every key is already cached, no request is sent.
            if (!symbolKeysToRequest.Any())
                return resultPromises;

            var request = CreateRequestByKeys(symbolKeysToRequest);

            var requestPromise = _serverCommunicator.SendRequestAsPromise(request);

            foreach (var symbolKey in symbolKeysToRequest)
            {
                var promise = CreateGetSymbolPromise(symbolKey, requestPromise);

                // Except yields each new key only once, so Add does not get a duplicate key from
                // one batch.
                _promisesCache.Add(symbolKey, promise);
                resultPromises.Add(promise);
            }

            return resultPromises;
        }

        private static IPromise<GetSeveralSymbolModelsPromiseResult> CreateFailedPromise()
        {
            return Promise.WithResult(GetSeveralSymbolModelsPromiseResult.CreateFailed(null));
        }
        private TKey[] GetSymbolKeysToRequest(IEnumerable<TKey> symbolKeys)
        {
            // A key repeated in the input is requested once, while a repeated cached key adds its
            // promise once for each time it appears.
            return symbolKeys.Except(_promisesCache.Keys).ToArray();
        }

        protected abstract object CreateRequestByKeys(IEnumerable<TKey> symbolNames);
    }
}
