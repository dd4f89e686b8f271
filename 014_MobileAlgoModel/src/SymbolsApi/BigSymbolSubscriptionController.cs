/*
 * Keeps live quote subscriptions for the symbols requested through the message dispatcher and
 * reports their quotes back as messages. Each UpdateSymbolSubscriptionsMessage asks the symbol
 * provider for subscriptions to its symbols. When the combined request completes, the
 * subscriptions are registered by symbol name and one message carries a bid and ask snapshot for
 * all of them. After that, every quote change sends a data message and an event message and then
 * raises Tick. One cancellation source covers all pending requests; Dispose cancels it and
 * detaches and disposes each held subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Exceptions;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.SymbolsApi;

namespace Mobile.AlgoModel.SymbolsApi
{
    [Export(InstanceKind.PerDependency, typeof(IBigSymbolSubscriptionController))]
    public class BigSymbolSubscriptionController : IBigSymbolSubscriptionController
    {
        /// <summary>
        /// One source lasts for the controller's lifetime, so cancelling it aborts every
        /// outstanding request at once.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly Dictionary<string, IBigSymbolSubscription> _subscriptions;
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly IBigSymbolProvider _bigSymbolProvider;

        public BigSymbolSubscriptionController(
            IMessageDispatcher messageDispatcher,
            IBigSymbolProvider bigSymbolProvider)
        {
            _messageDispatcher = messageDispatcher;
            _bigSymbolProvider = bigSymbolProvider;
            _subscriptions = new Dictionary<string, IBigSymbolSubscription>();
            _cancellationTokenSource = new CancellationTokenSource();

            // The handler is attached in the constructor, so the controller reacts to messages as
            // soon as it exists; Dispose removes it.
            _messageDispatcher.Subscribe<UpdateSymbolSubscriptionsMessage>(OnSynchronize);
        }

        public event Action Tick;

        public void Dispose()
        {
            _messageDispatcher.Unsubscribe<UpdateSymbolSubscriptionsMessage>(OnSynchronize);

            // Pending requests are cancelled before the held subscriptions are disposed; a
            // cancelled BigSymbolSubscriptionPromise disposes its own subscription.
            _cancellationTokenSource.CancelAndDispose();
            foreach (var subscription in _subscriptions.Values)
            {
                subscription.QuotesChanged -= OnSubscriptionQuotesChanged;
                subscription.Dispose();
            }
        }

        private void OnSynchronize(UpdateSymbolSubscriptionsMessage message)
        {
            var multiPromise =
                _bigSymbolProvider.GetSeveralSubscriptions(message.SymbolsToSubscribe, _cancellationTokenSource.Token);

            multiPromise.OnCompleted((MultiPromiseResult<BigSymbolSubscriptionPromiseResult> result) =>
            {
                // Results are mapped in order, so the snapshot lists symbols in the provider's
                // result order. If a symbol appears twice, only its last subscription stays
                // registered.
                SymbolQuoteData[] symbolQuotes = result.Results
                    .Select(r => SubscribeInternal(r.Subscription)).ToArray();
                _messageDispatcher.SendMessage(new UpdatedSymbolSubscriptionsDataMessage { SymbolQuotes = symbolQuotes });
            });
        }

        private SymbolQuoteData SubscribeInternal(IBigSymbolSubscription subscription)
        {
            // A symbol name already held by this controller is replaced by the newer subscription.
            IBigSymbolSubscription existing;
            if (_subscriptions.TryGetValue(subscription.SymbolName, out existing))
            {
                // The handler is always detached first, so a subscription that arrives again as
                // the same object ends up with exactly one handler after the += below. A different
                // object for the same name is disposed.
                existing.QuotesChanged -= OnSubscriptionQuotesChanged;
                if (!ReferenceEquals(existing, subscription))
                {
                    existing.Dispose();
                }
            }
            _subscriptions[subscription.SymbolName] = subscription;

            subscription.QuotesChanged += OnSubscriptionQuotesChanged;

            return new SymbolQuoteData
            {
                SymbolName = subscription.SymbolName,
                Bid = subscription.Bid,
                Ask = subscription.Ask
            };
        }

        private void OnSubscriptionQuotesChanged(IBigSymbolSubscription subscription)
        {
            SymbolQuoteData symbolQuote = GetSymbolQuoteData(subscription);

            var changedSymbolQuotesDataMessage = new ChangedSymbolQuotesDataMessage
            {
                SymbolQuote = symbolQuote
            };
            _messageDispatcher.SendMessage(changedSymbolQuotesDataMessage);

            var changedSymbolQuotesEventMessage = new ChangedSymbolQuotesEventMessage
            {
                SymbolQuote = symbolQuote
            };
            _messageDispatcher.SendMessage(changedSymbolQuotesEventMessage);

            Tick.Raise();
        }

        private SymbolQuoteData GetSymbolQuoteData(IBigSymbolSubscription subscription)
        {
            var symbolQuote = new SymbolQuoteData
            {
                SymbolName = subscription.SymbolName,
                Bid = subscription.Bid,
                Ask = subscription.Ask
            };
            return symbolQuote;
        }
    }
}
