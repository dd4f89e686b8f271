/*
 * Immutable analytic event for a created price alert, holding a Method string and the symbol name,
 * both stored unchecked.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class PriceAlertCreatedAnalyticEvent : IAnalyticEvent
    {
        public PriceAlertCreatedAnalyticEvent(string method, string symbolName)
        {
            Method = method;
            SymbolName = symbolName;
        }

        public string Method { get; }
        public string SymbolName { get; }
    }
}
