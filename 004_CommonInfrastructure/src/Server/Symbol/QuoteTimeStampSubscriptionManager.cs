/*
 * Reference-counts server subscriptions to quote timestamps, so that each symbol gets one
 * subscribe request however many callers ask for it. Subscribe creates or bumps an entry keyed by
 * context id and symbol, and hands each caller its own subscription object. That object's
 * Unsubscribed event feeds back into the count. When the last caller leaves, the unsubscribe
 * request waits for the subscribe promise to succeed. When the communicator stops being ready, the
 * context id is bumped and the table is cleared, so older subscriptions are ignored when they end.
 * The entry points assert the main thread, and the dictionary has no locking.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols.Quotes;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Symbol
{
    /// <summary>
    /// The count starts at one because the entry is created for the first caller. The promise is
    /// the single subscribe request shared by every later caller.
    /// </summary>
    internal class QuoteTimestampSubscription
    {
        public QuoteTimestampSubscription(IPromise<PromiseResult> subscribeRequestPromise)
        {
            SubscriberCount = 1;
            Promise = subscribeRequestPromise;
        }

        public int SubscriberCount { get; private set; }

        public IPromise<PromiseResult> Promise { get; }

        public void Increase()
        {
            SubscriberCount++;
        }

        public void Decrease()
        {
            SubscriberCount--;
        }
    }

    /// <summary>
    /// Pairs the symbol with the context id, so entries made before a readiness drop never match
    /// ones made after it.
    /// </summary>
    public struct QuoteTimestampSubscriptionKey : ISubscriptionKey, IEquatable<QuoteTimestampSubscriptionKey>
    {
        public QuoteTimestampSubscriptionKey(int contextId, long symbolId)
        {
            ContextId = contextId;
            SymbolId = symbolId;
        }

        public int ContextId { get; }

        public long SymbolId { get; }

        #region Implementation of ISubscriptionKey

        /// <summary>
        /// Only the symbol id is logged; the context id is left out.
        /// </summary>
        public string GetStringRepresentationForLogger()
        {
            return SymbolId.ToString();
        }

        #endregion

        #region Equality members

        public bool Equals(QuoteTimestampSubscriptionKey other)
        {
            return ContextId == other.ContextId && SymbolId == other.SymbolId;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is QuoteTimestampSubscriptionKey))
            {
                return false;
            }

            return Equals((QuoteTimestampSubscriptionKey)obj);
        }

        /// <summary>
        /// Example: ContextId 2 and SymbolId 5 give 794 ^ 5 = 799. unchecked lets the
        /// multiplication wrap instead of throwing for large context ids.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return (ContextId * 397) ^ SymbolId.GetHashCode();
            }
        }

        #endregion
    }

    [Export(InstanceKind.Single, typeof(IQuoteTimeStampSubscriptionManager))]
    public class QuoteTimeStampSubscriptionManager : IQuoteTimeStampSubscriptionManager, IIsReadyChangedListener, IDisposable
    {
        private readonly IServerCommunicator _communicator;

        private readonly Dictionary<QuoteTimestampSubscriptionKey, QuoteTimestampSubscription> _subscriptions =
            new Dictionary<QuoteTimestampSubscriptionKey, QuoteTimestampSubscription>();

        private readonly ISubscriptionFactory<QuoteTimestampSubscriptionKey> _subscriptionFactory;
        private readonly ISubscriptionContextIdProvider _contextIdProvider;

        public QuoteTimeStampSubscriptionManager(
            IServerCommunicator communicator,
            IFactory<ISubscriptionContextIdProvider> contextIdProviderFactory,
            ISubscriptionFactory<QuoteTimestampSubscriptionKey> subscriptionFactory)
        {
            _communicator = communicator;
            _subscriptionFactory = subscriptionFactory;
            _contextIdProvider = contextIdProviderFactory.Create();
            // The listener is registered here and removed in Dispose, so readiness changes can
            // reset the table for the lifetime of this instance.
            _communicator.IsReadyChangedEvent.AddListener(this, true);
        }

        public ISubscription Subscribe(long symbolId)
        {
            ThreadAssert.IsMain();

            // The key uses the current context id, so after a reset the same symbol starts a new
            // entry and sends a new request.
            var key = new QuoteTimestampSubscriptionKey(_contextIdProvider.GetContextId(), symbolId);
            if (_subscriptions.TryGetValue(key, out var subscription))
            {
                subscription.Increase();
            }
            else
            {
                subscription = new QuoteTimestampSubscription(SubscribeInternal(symbolId));
                _subscriptions[key] = subscription;
            }

            // Every caller, first or repeat, gets a fresh subscription built on the shared
            // promise. Its Unsubscribed event is the only way the count goes back down.
            var portfolioBalanceAndEquityUpdatesSubscription = _subscriptionFactory.Create(key, subscription.Promise);
            portfolioBalanceAndEquityUpdatesSubscription.Unsubscribed += OnUnsubscribed;
            return portfolioBalanceAndEquityUpdatesSubscription;
        }

        private void OnUnsubscribed(ISubscriptionWithEvent<QuoteTimestampSubscriptionKey> subscription,
            QuoteTimestampSubscriptionKey key)
        {
            ThreadAssert.IsMain();

            subscription.Unsubscribed -= OnUnsubscribed;
            // A key from an older context belongs to a table that was already cleared. Looking it
            // up would throw, so it is ignored here.
            if (key.ContextId != _contextIdProvider.GetContextId())
            {
                return;
            }

            var quoteTimestampSubscription = _subscriptions[key];
            quoteTimestampSubscription.Decrease();
            if (quoteTimestampSubscription.SubscriberCount > 0)
            {
                return;
            }

            // Unsubscribe is sent only once the subscribe request has succeeded. The entry is
            // removed right away, so a Subscribe arriving in the meantime sends a fresh request.
            quoteTimestampSubscription.Promise.OnSuccess(_ => { UnsubscribeInternal(key.SymbolId); });
            _subscriptions.Remove(key);
        }

        void IIsReadyChangedListener.OnIsReadyChanged(IReadyStatusProvider sender)
        {
            ThreadAssert.IsMain();

            // Only a change to not ready resets state; becoming ready again does nothing here.
            if (_communicator.IsReady)
            {
                return;
            }

            _contextIdProvider.Increase();
            _subscriptions.Clear();
        }

        private IPromise<PromiseResult> SubscribeInternal(long symbolId)
        {
            var subscribeSpotsReq = new ProtoSubscribeSpotTimestampReq()
            {
                SymbolId = symbolId,
                Indefinite = true
            };
            return _communicator.SendRequestAsPromise(subscribeSpotsReq);
        }

        private void UnsubscribeInternal(long symbolId)
        {
            var unsubscribeSpotsReq = new ProtoUnsubscribeSpotTimestampReq()
            {
                SymbolId = (ulong)symbolId
            };
            _communicator.SendRequest(unsubscribeSpotsReq);
        }

        public void Dispose()
        {
            _communicator.IsReadyChangedEvent.RemoveListener(this);
        }
    }
}
