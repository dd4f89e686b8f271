/*
 * Serves symbol models from the loaded-symbol storage, uses loaders to fetch what is missing, and
 * keeps stored symbols current when the server announces changes. The repository is ready only
 * while both the communicator and the storage are ready. Losing readiness cancels the session
 * token, and regaining it creates a new token, which change reloads run under. Change events queue
 * ids into a set that is processed one batch at a time: load by id, merge into storage, remove the
 * batch, repeat until empty. Key lookups go through GetSymbols, which loads only the keys the
 * storage lacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Common.Infrastructure.Server.Symbol;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Repositories.Symbols
{
    [Export(InstanceKind.Single, typeof(ISymbolRepository), typeof(ISymbolNameChangedProvider))]
    public partial class SymbolRepository : RepositoryBase, ISymbolRepository, ISymbolNameChangedProvider
    {
        #region Fields

        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ILoadedSymbolStorage _loadedSymbolStorage;
        private readonly ISymbolByAutochartistAliasLoader _symbolByAutochartistAliasLoader;
        private readonly ISymbolByIdLoader _symbolByIdLoader;
        private readonly ISymbolByNameLoader _symbolByNameLoader;
        private readonly ISymbolByTradingCentralAliasLoader _symbolByTradingCentralLoader;

        /// <summary>
        /// Ids announced as changed and not yet reloaded; the set collapses an id repeated across
        /// events into one entry.
        /// </summary>
        private readonly HashSet<long> _symbolWithChangesIds = new HashSet<long>();
        /// <summary>
        /// True while a batch is loading, so new change events only add ids and the running loop
        /// picks them up.
        /// </summary>
        private bool _isSymbolsWithChangesProcessing;
        /// <summary>
        /// Token for the current connection session; loads started under it are cancelled when
        /// readiness is lost.
        /// </summary>
        private IPrivateCancellationToken _sessionToken;

        #endregion

        #region Ctor

        public SymbolRepository(IServerCommunicator serverCommunicator,
            ILoadedSymbolStorage loadedSymbolStorage,
            ISymbolByIdLoader symbolByIdLoader,
            ISymbolByNameLoader symbolByNameLoader,
            ISymbolByTradingCentralAliasLoader symbolByTradingCentralLoader,
            ISymbolByAutochartistAliasLoader symbolByAutochartistAliasLoader,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
            : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _loadedSymbolStorage = loadedSymbolStorage;
            _symbolByIdLoader = symbolByIdLoader;
            _symbolByNameLoader = symbolByNameLoader;
            _cancellationTokenFactory = cancellationTokenFactory;
            _symbolByTradingCentralLoader = symbolByTradingCentralLoader;
            _symbolByAutochartistAliasLoader = symbolByAutochartistAliasLoader;

            serverCommunicator.RegisterCallback<ProtoSymbolHasChangesEvent>(OnProtoSymbolHasChangesEvent);
            loadedSymbolStorage.IsReadyChanged += OnSymbolStorageReadyChanged;

            // Must exist before SetupIsReady, which reads IsCanceled on the not-ready path and
            // would otherwise hit a null token.
            _sessionToken = _cancellationTokenFactory.Create();
            SetupIsReady();
        }

        #endregion

        #region ISymbolRepository

        public event Action<IEnumerable<SymbolNameChangedArg>> SymbolNameChanged;
        public event Action<IEnumerable<long>> SymbolsUpdated;

        public IPromise<GetSymbolModelPromiseResult> GetSymbolModelById(long symbolId,
            IPublicCancellationToken cancellationToken)
        {
            // Routes the single id through the batch path; the first model of the batch, or null
            // if none came back, becomes the single result.
            return GetSeveralSymbolModelsByIds(new[] {symbolId}, cancellationToken)
                .ConvertResult(result => GetSymbolModelPromiseResult.CreateSuccess(result.SymbolModels.FirstOrDefault()),
                    result => GetSymbolModelPromiseResult.CreateFailed(result.Error));
        }

        #endregion

        /// <summary>
        /// Shared lookup for one alias. The caller supplies the storage lookup, the batch loader
        /// and the alias getter, so the same path serves each alias kind.
        /// </summary>
        private IPromise<GetSymbolModelPromiseResult> GetSymbolByAlias(string symbolAlias,
            Func<string, ISymbol> tryGetLoadedSymbolByAlias, Func<IEnumerable<string>, IPromise<GetSeveralSymbolModelsPromiseResult>> loadSymbolsByAliases,
            Func<ISymbol, string> aliasGetter,
            IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            var resultPromise = new Promise<GetSymbolModelPromiseResult>(cancellationToken);

            GetSymbols(new[] { symbolAlias }, tryGetLoadedSymbolByAlias, loadSymbolsByAliases, aliasGetter, cancellationToken)
                .OnSuccess(r => resultPromise.RaiseCompleted(GetSymbolModelPromiseResult.CreateSuccess(r.SymbolModels.Single())))
                .OnFailure(r => resultPromise.RaiseCompleted(GetSymbolModelPromiseResult.CreateFailed(r.Error ?? GetSymbolError.Other)));

            return resultPromise;
        }

        protected override void OnDisconnected()
        {
            base.OnDisconnected();

            // Recomputes readiness after a disconnect; if it comes out false, the session token is
            // cancelled along with loads running under it.
            SetupIsReady();
        }

        private void OnSymbolStorageReadyChanged()
        {
            SetupIsReady();
        }

        private void SetupIsReady()
        {
            // Requires both sources. For example, a ready communicator with storage still loading
            // gives false.
            IsReady = _serverCommunicator.IsReady && _loadedSymbolStorage.IsReady;

            if (!IsReady)
            {
                // Guards against cancelling a token that earlier not-ready evaluations already
                // cancelled.
                if (!_sessionToken.IsCanceled)
                {
                    _sessionToken.Cancel();
                }
            }
            else
            {
                // Each evaluation that finds the repository ready gets a new token, so later loads
                // belong to the current session.
                _sessionToken = _cancellationTokenFactory.Create();
            }
        }

        private void OnProtoSymbolHasChangesEvent(ProtoSymbolHasChangesEvent protoSymbolHasChangesEvent, string args)
        {
            // Ids are queued even while a batch is running, so nothing announced mid-load is lost.
            _symbolWithChangesIds.AddRange(protoSymbolHasChangesEvent.SymbolId);
            if (_isSymbolsWithChangesProcessing) return;

            ProcessSymbolsWithChanges();
        }

        private void ProcessSymbolsWithChanges()
        {
            // Snapshot of the pending ids. Ids that arrive during the load and are not in it stay
            // for the next round. For example, with snapshot {1,2} and event {3} mid-load, {1,2,3}
            // minus {1,2} leaves {3}.
            var symbolsToQuery = new HashSet<long>(_symbolWithChangesIds);
            if (!symbolsToQuery.Any())
            {
                // An empty set ends the loop and lets the next change event start a new one.
                _isSymbolsWithChangesProcessing = false;
                return;
            }

            _isSymbolsWithChangesProcessing = true;

            // Loads under the session token, so losing readiness cancels the reload.
            _symbolByIdLoader.LoadSymbols(symbolsToQuery, _sessionToken.SystemThreadingToken)
                .OnSuccess(UpdateLoadedSymbolsInStorage)
                .OnCompleted(result =>
                {
                    // Removes only the snapshot's ids, then recurses; recursion ends when no ids
                    // remain.
                    _symbolWithChangesIds.RemoveRange(symbolsToQuery);

                    ProcessSymbolsWithChanges();
                });
        }

        /// <summary>
        /// Merges reloaded models into storage. Unknown ids are added as new symbols, and known
        /// ones are updated in place, with renames recorded as old and new name pairs.
        /// </summary>
        private void UpdateLoadedSymbolsInStorage(GetSeveralSymbolModelsPromiseResult promiseResult)
        {
            var symbolsWithNameChanged = new List<SymbolNameChangedArg>();

            foreach (var newSymbolModel in promiseResult.SymbolModels)
            {
                var loadedSymbol = _loadedSymbolStorage.TryGetLoadedSymbolById(newSymbolModel.Id);
                if (loadedSymbol == null)
                {
                    _loadedSymbolStorage.Add(newSymbolModel);
                }
                else
                {
                    if (loadedSymbol.Name != newSymbolModel.Name)
                    {
                        symbolsWithNameChanged.Add(new SymbolNameChangedArg
                        {
                            OldSymbolName = loadedSymbol.Name,
                            NewSymbolName = newSymbolModel.Name
                        });
                    }
                }

                // Null for symbols just added above, so only symbols that were already stored are
                // updated.
                loadedSymbol?.Update(newSymbolModel);
            }

            // Reports every id in the batch, added or updated; SymbolNameChanged is raised only
            // when at least one name differed.
            SymbolsUpdated.Raise(promiseResult.SymbolModels.Select(s => s.Id).ToArray());

            if (symbolsWithNameChanged.Any())
            {
                SymbolNameChanged.Raise(symbolsWithNameChanged);
            }
        }

        #region RepositoryBase

        protected override void OnAuthenticated()
        {
            base.OnAuthenticated();

            // Drops ids queued before this authentication, so the new session starts with an empty
            // queue.
            _symbolWithChangesIds.Clear();

            SetupIsReady();
        }

        #endregion

        #region GetSymbol

        /// <summary>
        /// Resolves keys against storage first and sends the missing ones to the async loader. The
        /// combined result is reported as found when every unique key resolved. It is reported as
        /// partial only when the loader was partial and something is still missing.
        /// </summary>
        private IPromise<GetSeveralSymbolModelsPromiseResult> GetSymbols<TKey>(
            IEnumerable<TKey> keys,
            Func<TKey, ISymbol> tryGetSymbolByKey,
            Func<IEnumerable<TKey>, IPromise<GetSeveralSymbolModelsPromiseResult>> getSymbolByKeyAsync,
            Func<ISymbol, TKey> keyGetter,
            IPublicCancellationToken cancellationToken)
        {
            var resultPromise = new Promise<GetSeveralSymbolModelsPromiseResult>(cancellationToken);

            // Duplicates collapse, e.g. ["A","A","B"] becomes two keys, and the found check counts
            // against this set.
            var uniqueSymbolKeys = new HashSet<TKey>(keys);

            // Keeps only keys the storage cannot answer; the loader is called even when this array
            // is empty.
            var symbolsKeysToLoad = uniqueSymbolKeys.SelectArray(key => key, key => tryGetSymbolByKey(key) == null);

            var loadingPromise = getSymbolByKeyAsync(symbolsKeysToLoad);
            loadingPromise.OnCompleted(loadingResult =>
            {
                var resultSymbols = new List<ISymbol>();

                // Indexes loaded models by the same key kind; ToDictionary throws if two loaded
                // models share a key.
                var itemsByKey = loadingResult.SymbolModels.ToDictionary(keyGetter);

                foreach (var symbolKey in uniqueSymbolKeys)
                {
                    // Storage is checked again because the symbol may have been stored while the
                    // load was pending.
                    var symbol = tryGetSymbolByKey(symbolKey);
                    if (symbol == null)
                    {
                        symbol = itemsByKey.GetItemOrDefault(symbolKey);
                        // Loaded symbols are cached only while storage is ready; otherwise they
                        // are returned without being stored.
                        if (symbol != null && _loadedSymbolStorage.IsReady)
                        {
                            _loadedSymbolStorage.Add(symbol);
                        }
                    }

                    if (symbol != null)
                    {
                        resultSymbols.Add(symbol);
                    }
                }

                // Example: keys {A,B}, A stored, B not returned gives hasFound false. If the
                // loader flagged IsPartial, isPartial is true; if B had been returned, isPartial
                // would be false regardless of the flag.
                var hasFound = resultSymbols.Count == uniqueSymbolKeys.Count;
                var isPartial = loadingResult.IsPartial && !hasFound;

                resultPromise.RaiseCompleted(new GetSeveralSymbolModelsPromiseResult(hasFound, isPartial, resultSymbols,
                    loadingResult.Error));
            });

            return resultPromise;
        }

        #endregion

        #region Dispose

        public override void Dispose()
        {
            _loadedSymbolStorage.IsReadyChanged -= OnSymbolStorageReadyChanged;

            _serverCommunicator.UnregisterCallback<ProtoSymbolHasChangesEvent>(OnProtoSymbolHasChangesEvent);

            // Cancels loads still running under the session, unless readiness loss already
            // cancelled the token.
            if (!_sessionToken.IsCanceled)
            {
                _sessionToken.Cancel();
            }

            base.Dispose();
        }

        #endregion
    }
}
