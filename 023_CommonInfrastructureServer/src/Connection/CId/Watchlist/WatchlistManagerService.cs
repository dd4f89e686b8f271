/*
 * Manages a user's watchlists and their display order by building HubCloudWatchlist snapshots and
 * sending them through the hub cloud watchlist service. Symbol edits copy the model's symbols into
 * a list, apply an insert, remove or move helper, and send a full replacement only when the helper
 * reports a change. Order edits run the same kind of helper directly on the key list held by the
 * order provider, so that shared list is changed in place before the whole order is sent. Every
 * public entry point asserts the main thread, which keeps these in-place edits serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using Common.Domain.Connection.Promises;
using Common.Domain.Parameters;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Guid;
using Core.Framework.Extension.Random;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(InstanceKind.Single, typeof(IWatchlistManagerService))]
    public class WatchlistManagerService : ReadyStatusWrapper, IWatchlistManagerService
    {
        /// <summary>
        /// Holds the shared watchlist order; its ItemKeys list is read for position lookups and
        /// edited in place by UpdateWatchListOrder.
        /// </summary>
        private readonly IHubCloudWatchlistOrderProvider _deprecatedHubCloudWatchlistOrderProvider;
        private readonly IGuidService _guidService;
        private readonly IHubCloudWatchlistRepository _hubCloudWatchlistRepository;
        private readonly IHubCloudWatchlistService _hubCloudWatchlistService;
        /// <summary>
        /// Supplies a fresh number for every watchlist item built here and for the second argument
        /// of a newly created watchlist.
        /// </summary>
        private readonly IRandomNumbersService _randomNumbersService;
        private readonly IServerParametersService _serverParametersService;

        public WatchlistManagerService
        (
			IHubCloudWatchlistService hubCloudWatchlistService,
			IRandomNumbersService randomNumbersService,
            IGuidService guidService,
            IHubCloudWatchlistOrderProvider deprecatedHubCloudWatchlistOrderProvider,
            IHubCloudWatchlistRepository hubCloudWatchlistRepository,
			IServerParametersService serverParametersService)

            : base(hubCloudWatchlistRepository)
        {
            ThreadAssert.IsMain();

			_hubCloudWatchlistService = hubCloudWatchlistService;
			_randomNumbersService = randomNumbersService;
            _guidService = guidService;
            _deprecatedHubCloudWatchlistOrderProvider = deprecatedHubCloudWatchlistOrderProvider;
            _hubCloudWatchlistRepository = hubCloudWatchlistRepository;
            _serverParametersService = serverParametersService;
        }

        public IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlist(string watchlistName, params string[] symbols)
        {
            // Appends the new key to the end of the order; CreateWatchlistAndAddToStart differs
            // only by inserting it at index 0.
            return CreateWatchlistWithOrder(watchlistName, symbols, AddKeyToTheEndOfList);
        }

        public IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlistAndAddToStart(string watchlistName, params string[] symbols)
        {
            return CreateWatchlistWithOrder(watchlistName, symbols, AddKeyToTheStartOfList);
        }

        public void RemoveWatchlist(IDynamicWatchlistModel model)
        {
            ThreadAssert.IsMain();

            // Removal is addressed by the key together with the model's current version.
            var dynamicWatchlistKey = new HubCloudObject(model.Key, model.Version);
            _hubCloudWatchlistService.RemoveWatchList(dynamicWatchlistKey);
            // The order is sent only if the key was present in it.
            UpdateWatchListOrder(list => RemoveKeyFromList(list, model.Key));
        }

        public void RenameWatchlist(IDynamicWatchlistModel model, string newName)
        {
            ThreadAssert.IsMain();

            // Rename resends the full watchlist with the new name; symbols are kept but each item
            // is rebuilt with a new random number.
            var newInstance = CreateHubCloudWatchlistWithNewName(model, newName);
            _hubCloudWatchlistService.UpdateWatchList(newInstance);
        }

        public void ChangeWatchlistOrderIndex(IWatchlistModel model, int newPosition)
        {
            ThreadAssert.IsMain();
            // newPosition must lie in 0..Count-1 of the current order, otherwise nothing changes
            // and nothing is sent.
            UpdateWatchListOrder(list => ChangeItemPosition(list, model.Key, newPosition));
        }

        public void ChangeWatchlistPositionBefore(IWatchlistModel model, IWatchlistModel targetModel)
        {
            ThreadAssert.IsMain();

            // Positions are read from the same shared list that UpdateWatchListOrder will edit.
            var sourcePosition = _deprecatedHubCloudWatchlistOrderProvider.WatchlistOrder.ItemKeys.IndexOf(model.Key);
            var targetModelPosition = _deprecatedHubCloudWatchlistOrderProvider.WatchlistOrder.ItemKeys.IndexOf(targetModel.Key);
            // ChangeItemPosition removes the key before inserting, so a source ahead of the target
            // shifts the target left by one. With [A,B,C,D], A before D: source 0, target 3
            // becomes 2; removing A gives [B,C,D], inserting at 2 gives [B,C,A,D].
            if (sourcePosition < targetModelPosition)
            {
                targetModelPosition--;
            }

            UpdateWatchListOrder(list => ChangeItemPosition(list, model.Key, targetModelPosition));
        }

        public void ChangeWatchlistPositionAfter(IWatchlistModel model, IWatchlistModel targetModel)
        {
            ThreadAssert.IsMain();

            int sourcePosition = _deprecatedHubCloudWatchlistOrderProvider.WatchlistOrder.ItemKeys.IndexOf(model.Key);
            int targetModelPosition = _deprecatedHubCloudWatchlistOrderProvider.WatchlistOrder.ItemKeys.IndexOf(targetModel.Key);
            // A source behind the target needs one step right; a source ahead needs none, since
            // its removal already shifts the target down. With [A,B,C,D], D after A: source 3 >
            // target 0, so target becomes 1; removing D gives [A,B,C], inserting at 1 gives
            // [A,D,B,C].
            if (sourcePosition > targetModelPosition)
            {
                targetModelPosition++;
            }

            UpdateWatchListOrder(list => ChangeItemPosition(list, model.Key, targetModelPosition));
        }

        /// <summary>
        /// Appends: the position is the current symbol count, 0 when Symbols is null, and the
        /// interface cast dispatches to the three-argument overload.
        /// </summary>
        public void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol)
        {
            ThreadAssert.IsMain();
            ((IWatchlistManagerService) this).AddSymbolToWatchlist(model, symbol, model.Symbols?.Length ?? 0);
        }

        public void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol, int position)
        {
            ThreadAssert.IsMain();

            // Works on a copy so the model's own array is untouched; an out-of-range position or a
            // symbol already present ends the call without sending anything.
            var symbolList = CreateSymbolList(model);
            if (!InsertKeyIntoList(symbolList, symbol, position))
            {
                return;
            }

            var newInstance = CreateHubCloudWatchlistWithNewSymbols(model, symbolList);
            _hubCloudWatchlistService.UpdateWatchList(newInstance);
        }

        public void RemoveSymbolFromWatchlist(IDynamicWatchlistModel model, string symbol)
        {
            ThreadAssert.IsMain();

            var symbolList = CreateSymbolList(model);
            // A symbol not in the list leaves the watchlist unsent.
            if (!RemoveKeyFromList(symbolList, symbol))
            {
                return;
            }

            var newInstance = CreateHubCloudWatchlistWithNewSymbols(model, symbolList);
            _hubCloudWatchlistService.UpdateWatchList(newInstance);
        }

        public void MoveSymbolInWatchlistBefore(IDynamicWatchlistModel model, string symbol, string targetSymbol)
        {
            ThreadAssert.IsMain();

            List<string> symbolList = CreateSymbolList(model);
            int sourcePosition = symbolList.IndexOf(symbol);
            int targetPosition = symbolList.IndexOf(targetSymbol);
            // Same left shift as ChangeWatchlistPositionBefore, applied to symbols: with [X,Y,Z],
            // X before Z gives target 1 and the result [Y,X,Z].
            if (sourcePosition < targetPosition)
            {
                targetPosition--;
            }

            MoveSymbolInWatchlist(model, symbol, symbolList, targetPosition);
        }

        public void MoveSymbolInWatchlistAfter(IDynamicWatchlistModel model, string symbol, string targetSymbol)
        {
            ThreadAssert.IsMain();

            List<string> symbolList = CreateSymbolList(model);
            int sourcePosition = symbolList.IndexOf(symbol);
            int targetPosition = symbolList.IndexOf(targetSymbol);
            // Same right shift as ChangeWatchlistPositionAfter: with [X,Y,Z], Z after X gives
            // target 1 and the result [X,Z,Y].
            if (sourcePosition > targetPosition)
            {
                targetPosition++;
            }

            MoveSymbolInWatchlist(model, symbol, symbolList, targetPosition);
        }

        /// <summary>
        /// Sends the reordered symbols only when the target index is within range.
        /// </summary>
        private void MoveSymbolInWatchlist(IDynamicWatchlistModel model, string symbol, List<string> symbolList, int targetPosition)
        {
            if (!ChangeItemPosition(symbolList, symbol, targetPosition))
            {
                return;
            }

            HubCloudWatchlist newInstance = CreateHubCloudWatchlistWithNewSymbols(model, symbolList);
            _hubCloudWatchlistService.UpdateWatchList(newInstance);
        }

        /// <summary>
        /// Creates a new watchlist with the model's symbols, appended to the end of the order; the
        /// returned promise is discarded.
        /// </summary>
        public void DuplicateWatchlist(IWatchlistModel model, string watchlistName)
        {
            ThreadAssert.IsMain();
            ((IWatchlistManagerService) this).CreateWatchlist(watchlistName, model.Symbols);
        }

        /// <summary>
        /// Replaces the whole symbol set without the range or duplicate checks used by the
        /// single-symbol methods.
        /// </summary>
        public void SendWatchlistWithNewSymbols(IDynamicWatchlistModel model, string[] symbols)
        {
            ThreadAssert.IsMain();

            HubCloudWatchlist newInstance = CreateHubCloudWatchlistWithNewSymbols(model, symbols);
            _hubCloudWatchlistService.UpdateWatchList(newInstance);
        }

        private IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlistWithOrder(string watchlistName,
                                                                                              string[] symbols,
                                                                                              Func<IList<string>, string, bool> order)
        {
            ThreadAssert.IsMain();

            // The GUID string is the watchlist key both in the create request and in the order
            // list.
            string key = _guidService.CreateNewGuidString();
            HubCloudWatchlist newWatchlist = CreateHubCloudWatchlist(key, watchlistName, symbols);
            IPromise<ServerResult<HubCloudObjectVersion>> promise = _hubCloudWatchlistService.CreateWatchList(newWatchlist);
            // The order is changed right after the create request is issued, without waiting for
            // the server result, so the key sits in the order while creation is pending.
            UpdateWatchListOrder(list => order(list, key));

            // The returned promise combines the server promise with the new key and the
            // repository.
            return new CreateWatchlistPromise(promise, key, _hubCloudWatchlistRepository);
        }

        /// <summary>
        /// Returns false without touching the list when newPosition is outside 0..Count-1; that
        /// upper limit matches the largest insert index left once the key has been removed.
        /// </summary>
        private static bool ChangeItemPosition(IList<string> list, string key, int newPosition)
        {
            if (newPosition >= list.Count)
            {
                return false;
            }
            if (newPosition < 0)
            {
                return false;
            }

            list.Remove(key);
            list.Insert(newPosition, key);

            return true;
        }

        /// <summary>
        /// Returns a new list so edits never reach the model's array; null Symbols gives an empty
        /// list.
        /// </summary>
        private static List<string> CreateSymbolList(IWatchlistModel model)
        {
            var symbolList = new List<string>();
            var symbols = model.Symbols;
            if (symbols != null)
            {
                symbolList.AddRange(symbols);
            }

            return symbolList;
        }

        /// <summary>
        /// Keeps key, version, id, name and broker from the model; null symbols give null items,
        /// otherwise every item gets a new random number.
        /// </summary>
        private HubCloudWatchlist CreateHubCloudWatchlistWithNewSymbols(IDynamicWatchlistModel model, IEnumerable<string> symbols)
        {
            HubCloudWatchlist newHubCloudWatchlist = new HubCloudWatchlist
            (
                model.Key,
                model.Version,
                model.Id,
                model.Name,
                model.BrokerName,
                symbols?.Select(s => new HubCloudWatchlistItem(_randomNumbersService.GetNumberInclusive(), s)).ToArray()
            );

            return newHubCloudWatchlist;
        }

        /// <summary>
        /// Allows positionToInsert equal to Count, which appends; rejects negative indexes, indexes
        /// past the end and keys already in the list, so a symbol appears at most once.
        /// </summary>
        private static bool InsertKeyIntoList(IList<string> list, string key, int positionToInsert)
        {
            if (positionToInsert > list.Count)
            {
                return false;
            }

            if (positionToInsert < 0)
            {
                return false;
            }

            if (list.Contains(key))
            {
                return false;
            }

            list.Insert(positionToInsert, key);
            return true;
        }

        /// <summary>
        /// The result tells callers whether anything changed, so they skip sending when the key was
        /// absent.
        /// </summary>
        private static bool RemoveKeyFromList(ICollection<string> list, string key)
        {
            if (list.Contains(key))
            {
                list.Remove(key);
                return true;
            }
            return false;
        }

        private HubCloudWatchlist CreateHubCloudWatchlistWithNewName(IDynamicWatchlistModel model, string newName)
        {
            var newInstance = new HubCloudWatchlist
            (
                model.Key,
                model.Version,
                model.Id,
                newName,
                model.BrokerName,
                model.Symbols?.Select(s => new HubCloudWatchlistItem(_randomNumbersService.GetNumberInclusive(), s)).ToArray()
            );
            return newInstance;
        }

        /// <summary>
        /// Uses the five-argument constructor: the GUID key, a random number, the given name, the
        /// simplified broker name from server parameters, and items each with their own random
        /// number.
        /// </summary>
        private HubCloudWatchlist CreateHubCloudWatchlist(string key, string watchlistName, IEnumerable<string> symbols)
        {
            HubCloudWatchlist newWatchlist = new HubCloudWatchlist
            (
                key,
                _randomNumbersService.GetNumberInclusive(),
                watchlistName,
                _serverParametersService.ImmutableSimplifiedBrokerName,
                symbols?.Select(s => new HubCloudWatchlistItem(_randomNumbersService.GetNumberInclusive(), s)).ToArray()
            );
            return newWatchlist;
        }

        /// <summary>
        /// Both add helpers always report a change, so creating a watchlist always sends the order.
        /// </summary>
        private static bool AddKeyToTheEndOfList(ICollection<string> list, string key)
        {
            list.Add(key);
            return true;
        }

        private static bool AddKeyToTheStartOfList(IList<string> list, string key)
        {
            list.Insert(0, key);
            return true;
        }

        /// <summary>
        /// The predicate edits the provider's ItemKeys list in place and returns whether it
        /// changed; the whole order object is sent only on true. Every helper passed here checks
        /// before editing, so a false result leaves the list as it was.
        /// </summary>
        private void UpdateWatchListOrder(Predicate<IList<string>> watchlistOrderKeysAction)
        {
            if (watchlistOrderKeysAction(_deprecatedHubCloudWatchlistOrderProvider.WatchlistOrder.ItemKeys))
            {
                _hubCloudWatchlistService.UpdateWatchListOrder(_deprecatedHubCloudWatchlistOrderProvider.WatchlistOrder);
            }
        }
    }
}
