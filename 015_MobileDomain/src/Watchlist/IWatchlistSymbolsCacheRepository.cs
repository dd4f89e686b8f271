/*
 * Cache of watchlist symbol mementos that can enumerate stored items, forget the last set, or
 * return the memento matching a symbol model.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolsCacheRepository
    {
        IEnumerable<WatchlistSymbolMemento> Items { get; }
        
        /// <summary>
        /// Forgets last symbol set.
        /// </summary>
        void Clear();
        
        WatchlistSymbolMemento GetMemento(ISymbol model);
    }
}
