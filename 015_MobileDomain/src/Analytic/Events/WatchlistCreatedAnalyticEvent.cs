/*
 * Immutable analytic event for a created watchlist, holding only a Method string.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class WatchlistCreatedAnalyticEvent : IAnalyticEvent
    {
        public WatchlistCreatedAnalyticEvent(string method)
        {
            Method = method;
        }

        public string Method { get; }
    }
}
