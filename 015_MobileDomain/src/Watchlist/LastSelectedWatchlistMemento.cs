/*
 * Stores the key and name of the last selected watchlist, and maps them for persistence under the
 * field names SelectedWatchListKey and SelectedWatchListName.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Watchlist
{
    public class LastSelectedWatchlistMemento : IRootMemento
    {
        /// <summary>
        /// Null or empty when nothing has been saved; the current watchlist repository then selects
        /// Popular Markets.
        /// </summary>
        public string? SelectedWatchlistKey { get; set; }
        public string? SelectedWatchlistName { get; set; }
    }

    internal class LastSelectedWatchlistMementoMap : ClassMap<LastSelectedWatchlistMemento>
    {
        public LastSelectedWatchlistMementoMap()
        {
            Map("SelectedWatchListKey",
                t => t.SelectedWatchlistKey,
                (t, value) => t.SelectedWatchlistKey = value);

            Map("SelectedWatchListName",
                t => t.SelectedWatchlistName,
                (t, value) => t.SelectedWatchlistName = value);

        }
    }
}
