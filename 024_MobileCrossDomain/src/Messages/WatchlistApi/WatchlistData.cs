using System;

namespace Mobile.CrossDomain.Messages.WatchlistApi
{
    /// <summary>
    /// One watchlist; Key stays the same when the watchlist is renamed.
    /// </summary>
    [Serializable]
    public class WatchlistData
    {
        public WatchlistData(string key, string name, string[] symbolNames)
        {
            Key = key;
            Name = name;
            SymbolNames = symbolNames;
        }

        public string Key { get; }

        public string Name { get; }

        public string[] SymbolNames { get; }
    }
}
