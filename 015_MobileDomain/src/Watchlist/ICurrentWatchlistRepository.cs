using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using JetBrains.Annotations;

namespace Mobile.Domain.Watchlist
{
    /// <summary>
    /// On load, we wait until this repository loads current watchlist. Then it sooner or later loads its symbols.
    /// </summary>
    public interface ICurrentWatchlistRepository : IReadyStatusProviderExtended, ISymbolsChangedEventListener
    {
        /// <summary>
        /// For the App to know, if it is ready to be used, we need to know the load result of the repository.
        /// If we don't wait for this repository to load its current watchlist info and its symbols be loaded, the app may not work
        /// in the offline mode properly.
        /// </summary>
        event Action CurrentChanged;
        
        /// <summary>
        /// This watchlist model is used to detect that tab has changed.
        /// </summary>
        [CanBeNull]
        IWatchlistModel Current { get; set; }

        /// <summary>
        /// For editing we need sortOrder change to be processed in a special way.
        /// </summary>
        event Action SortOrderChanged;
        /// <summary>
        /// Raised when the symbols of the current watchlist change, separately from
        /// SortOrderChanged.
        /// </summary>
        event Action SymbolsChanged;
    }
}
