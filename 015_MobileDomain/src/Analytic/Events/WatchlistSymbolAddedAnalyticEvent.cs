/*
 * Immutable analytic event for a symbol added to a watchlist, holding Method, an int Count,
 * AssetClass and the symbol name, all stored unchecked.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class WatchlistSymbolAddedAnalyticEvent : IAnalyticEvent
    {
        public WatchlistSymbolAddedAnalyticEvent(string method, int count, string assetClass, string symbolName)
        {
            Method = method;
            Count = count;
            AssetClass = assetClass;
            SymbolName = symbolName;
        }

        public string Method { get; }
        public int Count { get; }
        public string AssetClass { get; }
        public string SymbolName { get; }
    }
}
