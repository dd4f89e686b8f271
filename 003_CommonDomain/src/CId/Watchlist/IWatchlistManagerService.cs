/*
 * Edits watchlists for callers: create, remove, rename, reorder and duplicate them, and add,
 * remove or move their symbols. Creation returns a promise of ValuePromiseResult holding the new
 * IDynamicWatchlistModel, while the other operations return nothing. All symbol edits need an
 * IDynamicWatchlistModel, while reordering and duplication accept any IWatchlistModel.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using System;

namespace Common.Domain.CId.Watchlist
{
    public interface IWatchlistManagerService : IReadyStatusProvider, IDisposable
    {
        IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlist(string watchListName, params string[] symbols);
        /// <summary>
        /// symbols is a params array, so callers may pass no symbols, several, or an existing
        /// array.
        /// </summary>
        IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlistAndAddToStart(string watchListName, params string[] symbols);
        void RemoveWatchlist(IDynamicWatchlistModel model);
        void RenameWatchlist(IDynamicWatchlistModel model, string newName);
        /// <summary>
        /// Moves a watchlist either to an index or relative to a target model, before or after it.
        /// </summary>
        void ChangeWatchlistOrderIndex(IWatchlistModel model, int newPosition);
        void ChangeWatchlistPositionBefore(IWatchlistModel model, IWatchlistModel targetModel);
        void ChangeWatchlistPositionAfter(IWatchlistModel model, IWatchlistModel targetModel);
        void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol);
        /// <summary>
        /// The overload without position takes no index at all.
        /// </summary>
        void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol, int position);
        void RemoveSymbolFromWatchlist(IDynamicWatchlistModel model, string symbol);
        /// <summary>
        /// Symbols are moved relative to a target symbol, named by string in the same watchlist
        /// model.
        /// </summary>
        void MoveSymbolInWatchlistBefore(IDynamicWatchlistModel model, string symbol, string targetSymbol);
        void MoveSymbolInWatchlistAfter(IDynamicWatchlistModel model, string symbol, string targetSymbol);
        /// <summary>
        /// Takes any IWatchlistModel as source and a name for the copy.
        /// </summary>
        void DuplicateWatchlist(IWatchlistModel model, string watchListName);
        /// <summary>
        /// Takes the new symbols as a plain array, not params.
        /// </summary>
        void SendWatchlistWithNewSymbols(IDynamicWatchlistModel model, string[] symbols);
    }
}
