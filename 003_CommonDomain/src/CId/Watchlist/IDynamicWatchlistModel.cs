/*
 * Extends a watchlist model with broker name, sort order, long id, version and a NameChanged event
 * carrying a string.
 */
using System;

namespace Common.Domain.CId.Watchlist
{
    public interface IDynamicWatchlistModel : IWatchlistModel
    {
        string BrokerName { get; }
        
        int SortOrder { get; }
        long Id { get; }
        long Version { get; }
        event Action<string> NameChanged;
    }
}
