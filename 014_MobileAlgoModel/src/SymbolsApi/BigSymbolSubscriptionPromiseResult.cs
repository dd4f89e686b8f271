/*
 * Wraps a symbol subscription as a promise result. Every instance passes true to the base result,
 * including those created on timeout.
 */
using Common.Domain.Promises;

namespace Mobile.AlgoModel.SymbolsApi
{
    public class BigSymbolSubscriptionPromiseResult : PromiseResult
    {
        public BigSymbolSubscriptionPromiseResult(IBigSymbolSubscription subscription) : base(true)
        {
            Subscription = subscription;
        }

        public IBigSymbolSubscription Subscription { get; }
    }
}
