using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>Cloud object of Watchlist</summary>
    public class HubCloudWatchlist : HubCloudObject
    {
        /// <summary>Create a HubCloudWatchlist</summary>
        public HubCloudWatchlist(string key, long id, string name, string brokerName, HubCloudWatchlistItem[] symbols) : base(key)
        {
            // This constructor leaves Version at zero; the overload below sets it.
            Id = id;
            Name = name;
            BrokerName = brokerName;
            Symbols = symbols;
        }

        /// <summary>Create a HubCloudWatchlist with version</summary>
        public HubCloudWatchlist(string key, long version, long id, string name, string brokerName, HubCloudWatchlistItem[] symbols) : this(key, id, name, brokerName, symbols)
        {
            // The version is applied after the chained constructor has filled in every other
            // field.
            SetVersion(version);
        }

        /// <summary>The Id of Watchlist</summary>
        public long Id { get; }

        /// <summary>The name of the watchlist</summary>
        public string Name { get; }

        /// <summary>The broker associated to the watchlist</summary>
        public string BrokerName { get; }

        /// <summary>The symbols</summary>
        public HubCloudWatchlistItem[] Symbols { get; }
    }
}
