/*
 * Holds the popular-markets-removed flag as a root memento and maps it by property name for the
 * mapper. Because the key comes from nameof, renaming the property also renames the mapped entry.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public class WatchlistCollectionStateRootMemento : IRootMemento
    {
        public bool HasPopularMarketWatchlistBeenRemoved { get; set; }
    }

    public class WatchlistCollectionStateRootMementoMap : ClassMap<WatchlistCollectionStateRootMemento>
    {
        public WatchlistCollectionStateRootMementoMap()
        {
            Map(nameof(WatchlistCollectionStateRootMemento.HasPopularMarketWatchlistBeenRemoved),
                memento => memento.HasPopularMarketWatchlistBeenRemoved,
                (memento, value) => memento.HasPopularMarketWatchlistBeenRemoved = value);
        }
    }
}
