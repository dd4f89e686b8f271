/*
 * Creates a watchlist symbol wrapper from a cached symbol memento.
 */
namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolWrapperFactory
    {
        IWatchlistSymbolWrapper Create(WatchlistSymbolMemento memento);
    }
}
