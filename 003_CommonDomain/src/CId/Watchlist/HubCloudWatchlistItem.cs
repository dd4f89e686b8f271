/*
 * Immutable pair of an item id and the symbol name that item refers to within a cloud watchlist.
 */
namespace Common.Domain.CId.Watchlist
{
    /// <summary>An item of Watchlist</summary>
    public class HubCloudWatchlistItem
    {
        public long Id { get; }
        public string SymbolName { get; }

        public HubCloudWatchlistItem(long id, string symbolName)
        {
            Id = id;
            SymbolName = symbolName;
        }
    }
}
