/*
 * Waits up to three seconds for a newly created symbol subscription to initialize, then completes
 * with that subscription. It completes at once if the subscription is already initialized, when
 * Initialized fires, or on timeout; after a timeout the result may hold a subscription that is not
 * initialized yet. Cancellation disposes the subscription, since no result will carry it, and
 * cleanup detaches the Initialized handler.
 */
using System;
using System.Threading;
using Common.Domain.Promises;
using Core.Container;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Mobile.AlgoModel.SymbolsApi
{
    public class BigSymbolSubscriptionPromise : PromiseWithTimeoutBase<BigSymbolSubscriptionPromiseResult>
    {
        private readonly IBigSymbolSubscription _bigSymbolSubscription;

        public BigSymbolSubscriptionPromise(
            string symbolName,
            IFactory<string, IBigSymbolSubscription> subscriptionFactory,
            IPowerConsumingMainThreadTimerFactory timerFactory,
            CancellationToken cancellationToken)
            : base(timerFactory, TimeSpan.FromSeconds(3), cancellationToken)
        {
            _bigSymbolSubscription = subscriptionFactory.Create(symbolName);
            // The handler is attached before the IsInitialized check, so either an already
            // initialized subscription or a later Initialized event completes the promise.
            _bigSymbolSubscription.Initialized += OnSubscriptionInitialized;

            if (_bigSymbolSubscription.IsInitialized)
            {
                RaiseCompleteWithSynchronization(new BigSymbolSubscriptionPromiseResult(_bigSymbolSubscription));
            }
        }

        private void OnSubscriptionInitialized()
        {
            RaiseCompleteWithSynchronization(new BigSymbolSubscriptionPromiseResult(_bigSymbolSubscription));
        }

        protected override void OnTimeout()
        {
            RaiseCompleteWithSynchronization(new BigSymbolSubscriptionPromiseResult(_bigSymbolSubscription));
        }

        protected override void OnCancelled()
        {
            _bigSymbolSubscription.Dispose();
            base.OnCancelled();
        }

        protected override void Cleanup()
        {
            _bigSymbolSubscription.Initialized -= OnSubscriptionInitialized;
            base.Cleanup();
        }
    }
}
