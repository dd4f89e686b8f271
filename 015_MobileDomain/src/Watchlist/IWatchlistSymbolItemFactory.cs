/*
 * Builds watchlist symbol items either from a cached memento or from a live server symbol model.
 */
using Common.Domain.Symbols;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolItemFactory
    {
        IWatchlistSymbolItem CreateCachedSymbol(WatchlistSymbolMemento memento);
        IWatchlistSymbolItem CreateServerSymbol(ISymbol symbolModel);
    }
}
