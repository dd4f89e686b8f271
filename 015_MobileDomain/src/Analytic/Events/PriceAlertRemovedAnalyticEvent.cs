/*
 * Immutable analytic event for a removed price alert, holding only a Method string.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class PriceAlertRemovedAnalyticEvent : IAnalyticEvent
    {
        public PriceAlertRemovedAnalyticEvent(string method)
        {
            Method = method;
        }

        public string Method { get; }
    }
}
