using System;
using Common.Domain.Application.Events;
using static Core.Framework.Extension.Extensions.EventExtensions;
using Mobile.LocalizedStrings;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>The model for Popular Markets watchlist</summary>
    public class PopularMarketsWatchlistModel : IWatchlistModel
    {
        /// <summary>Popular Markets key</summary>
        public const string PopularMarketsKey = "POPULAR_MARKETS";

        /// <summary>Gets a value indicating that this instance is editable.</summary>
        public bool IsEditable
        {
            // Popular Markets is supplied by the app, so the user can never edit it.
            get { return false; }
        }

        /// <summary>Event that raised when the sort order changes</summary>
        public event Action SortOrderChanged;

        /// <summary>Gets the name of the Popular Markets watchlist</summary>
        public string Name
        {
            // The name comes from localized strings and follows the UI language rather than being
            // stored.
            get { return MobileStrings.MarketWatch_PopularMarkets; }
        }

        /// <summary>The Key of Popular Markets</summary>
        public string Key
        {
            get { return PopularMarketsKey; }
        }

        /// <summary>Update the symbols</summary>
        public void Update(params string[] symbols)
        {
            // Unlike DynamicWatchlistModel, there is no equality check or null guard, so listeners
            // are notified on every call, even when nothing changed.
            Symbols = symbols;
            // Notification happens after Symbols is assigned, so listeners see the new list.
            _symbolsChangedEvent.ForEachListener(l => l.OnSymbolsChanged(Key));
        }

        private readonly Event<ISymbolsChangedEventListener> _symbolsChangedEvent = new Event<ISymbolsChangedEventListener>();

        /// <summary>Occurred after symbols changed</summary>
        public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => _symbolsChangedEvent;

        /// <summary>The symbols</summary>
        public string[] Symbols { get; private set; } = new string[0];
    }
}
