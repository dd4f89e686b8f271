/*
 * Exposes the flag recording whether the popular-markets watchlist was removed. Reads and writes
 * go straight through to the injected root memento, so the value held by the memento is the only
 * copy.
 */
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(InstanceKind.Single, typeof(IWatchlistCollectionStateProvider))]
    public class WatchlistCollectionStateProvider : IWatchlistCollectionStateProvider
    {
        private readonly WatchlistCollectionStateRootMemento _watchlistCollectionStateRootMemento;

        public WatchlistCollectionStateProvider(WatchlistCollectionStateRootMemento watchlistCollectionStateRootMemento)
        {
            _watchlistCollectionStateRootMemento = watchlistCollectionStateRootMemento;
        }

        public bool HasPopularMarketWatchlistBeenRemoved
        {
            get => _watchlistCollectionStateRootMemento.HasPopularMarketWatchlistBeenRemoved;
            set => _watchlistCollectionStateRootMemento.HasPopularMarketWatchlistBeenRemoved = value;
        }
    }
}
