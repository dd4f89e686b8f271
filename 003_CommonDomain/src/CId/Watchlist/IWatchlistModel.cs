using Common.Domain.Application.Events;
using System;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// A named list of symbols; only editable lists can be changed.
    /// </summary>
    public interface IWatchlistModel
    {
        /// <summary>
        /// This key can be either creader from base64 name (DynamicWatchlists)
        /// of predefined short codes (Watchlist00, Watchlist01, etc.)
        /// </summary>
        string Key { get; }

        string Name { get; }

        string[] Symbols { get; }

        /// <summary>
        /// False for fixed lists, which cannot be changed.
        /// </summary>
        bool IsEditable { get; }

        /// <summary>
        /// Listeners receive the Key of the changed watchlist.
        /// </summary>
        IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent { get; }
        event Action SortOrderChanged;
    }
}
