namespace Common.Domain.CId.Watchlist
{
    /// <summary>HubCloudWatchlistItem in search result</summary>
    public class HubCloudSearchItem
    {
        /// <summary>Create a HubCloudSearchItem</summary>
        public HubCloudSearchItem(string key, string value)
        {
            // Key and value are stored exactly as received from the search.
            Key = key;
            Value = value;
        }

        /// <summary>The key of searched item</summary>
        public string Key { get; }

        /// <summary>The value of searched item</summary>
        public string Value { get; }
    }
}
