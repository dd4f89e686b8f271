/*
 * Immutable analytic event for a sent withdrawal, holding the asset string and a decimal amount.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class WithdrawalSentAnalyticEvent : IAnalyticEvent
    {
        public WithdrawalSentAnalyticEvent(string asset, decimal amount)
        {
            Asset = asset;
            Amount = amount;
        }

        public string Asset { get; }
        public decimal Amount { get; }
    }
}
