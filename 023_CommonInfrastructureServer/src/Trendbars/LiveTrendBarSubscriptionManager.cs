/*
 * Shares one server trend bar subscription among any number of callers for each symbol and time
 * frame. The first caller for a key creates a spot quote subscription for the symbol. When that
 * succeeds, the trend bar request is sent, the shared promise completes and Subscribed fires. Each
 * caller gets its own subscription object, and its Unsubscribed event drives a reference count. At
 * zero, the server unsubscribe is sent and Unsubscribed fires. A context id, raised whenever
 * readiness is lost, keeps subscriptions from before a disconnect apart from later ones.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using System;
using System.Collections.Generic;
using ProtoSubscribeTrendbarsReq = Core.Connection.Protobuf.Server.Common.ProtoSubscribeTrendbarsReq;
using ProtoUnsubscribeTrendbarsReq = Core.Connection.Protobuf.Server.Common.ProtoUnsubscribeTrendbarsReq;

namespace Common.Infrastructure.Server.Trendbars
{
    [Export(InstanceKind.Single, typeof(ILiveTrendBarSubscriptionManager))]
    public class LiveTrendBarSubscriptionManager : ReadyStatusWrapper, ILiveTrendBarSubscriptionManager
    {
        private readonly IServerCommunicator _communicator;
        private readonly ISubscriptionContextIdProvider _contextIdProvider;
        /// <summary>
        /// Live shared entries keyed by context, symbol and time frame; cleared when readiness is
        /// lost.
        /// </summary>
        private readonly Dictionary<LiveTrendBarSubscriptionKey, LiveTrendBarSubscription> _internalSubscriptions;
        private readonly ISubscriptionFactory<LiveTrendBarSubscriptionKey> _spotQuotesSubscriptionFactory;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private bool _isDisposed;

        public LiveTrendBarSubscriptionManager(
            IServerCommunicator communicator,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            ISubscriptionFactory<LiveTrendBarSubscriptionKey> spotQuotesSubscriptionFactory,
            IFactory<ISubscriptionContextIdProvider> contextIdProviderFactory)
            : base(communicator)
        {
            ThreadAssert.IsMain();

            _communicator = communicator;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _spotQuotesSubscriptionFactory = spotQuotesSubscriptionFactory;
            _contextIdProvider = contextIdProviderFactory.Create();

            _internalSubscriptions = new Dictionary<LiveTrendBarSubscriptionKey, LiveTrendBarSubscription>();
        }

        /// <summary>
        /// Runs before the ready-change notification. On becoming not ready, every shared entry is
        /// dropped without sending unsubscribe requests and the context id is raised. Subscription
        /// objects handed out earlier keep the old id, so OnUnsubscribe ignores their later
        /// unsubscribes.
        /// </summary>
        protected override void OnBeforeIsReadyChangedRaised()
        {
            base.OnBeforeIsReadyChangedRaised();

            if (IsReady)
                return;

            _internalSubscriptions.Clear();
            _contextIdProvider.Increase();
        }

        public ISubscription SubscribeToLiveTrendBar(ISymbol symbol, TimeFrame timeFrame)
        {
            ThreadAssert.IsMain();

            // When disposed or when the communicator is not ready, callers get the shared empty
            // subscription and nothing is counted.
            if (_isDisposed || !_communicator.IsReady)
            {
                return EmptySpotQuotesSubscription.Instance;
            }

            // The key carries the current context id, so after a reconnect the same symbol and
            // time frame create a new entry instead of reusing an old one.
            var subscriptionKey = new LiveTrendBarSubscriptionKey(_contextIdProvider.GetContextId(), symbol.Id, timeFrame);

            LiveTrendBarSubscription internalSubscription;
            if (_internalSubscriptions.TryGetValue(subscriptionKey, out internalSubscription))
            {
                internalSubscription.Increase();
            }
            else
            {
                // First caller for this key: the trend bar feed needs a spot quote subscription
                // for the symbol, which the new shared entry holds.
                internalSubscription = new LiveTrendBarSubscription(_spotQuoteSubscriptionManager.SubscribeToSymbols(symbol.AsArray()), symbol, timeFrame);
                _internalSubscriptions[subscriptionKey] = internalSubscription;

                // The server trend bar request waits until the spot subscription succeeds. Then
                // callers waiting on the shared SubscribedEvent are released, and Subscribed is
                // raised.
                internalSubscription.SpotQuoteSubscription.SubscribedEvent.OnSuccess(result =>
                {
                    SubscribeInternal(symbol.Id, timeFrame);
                    internalSubscription.SubscribedEvent.RaiseCompleted(PromiseResult.Success);
                 
                    Subscribed.Raise(symbol, timeFrame);
                });
            }

            // Each caller gets a distinct subscription bound to the key and the shared promise,
            // and its Unsubscribed event feeds the count.
            var newSubscription = _spotQuotesSubscriptionFactory.Create(subscriptionKey, internalSubscription.SubscribedEvent);
            newSubscription.Unsubscribed += OnUnsubscribe;

            return newSubscription;
        }

        public event Action<ISymbol, TimeFrame> Subscribed;
        public event Action<ISymbol, TimeFrame> Unsubscribed;

        private void OnUnsubscribe(ISubscriptionWithEvent<LiveTrendBarSubscriptionKey> subscription, LiveTrendBarSubscriptionKey subscriptionKey)
        {
            ThreadAssert.IsMain();

            // The handler is detached first, so each caller's subscription counts down at most
            // once.
            subscription.Unsubscribed -= OnUnsubscribe;

            // Unsubscribes from an earlier context are dropped, because their entries were cleared
            // when readiness was lost.
            if (_isDisposed || subscriptionKey.ContextId != _contextIdProvider.GetContextId())
            {
                return;
            }

            LiveTrendBarSubscription privateSubscription;
            if (_internalSubscriptions.TryGetValue(subscriptionKey, out privateSubscription))
            {
                privateSubscription.Decrease();

                if (privateSubscription.SubscriberCount <= 0)
                {
                    // The server unsubscribe is tied to the success of the shared promise, so it
                    // comes after the subscribe request. The spot quote subscription is released
                    // and the entry removed at once.
                    privateSubscription.SubscribedEvent.OnSuccess(result =>
                    {
                        UnsubscribeInternal(subscriptionKey.SymbolId, subscriptionKey.TimeFrame);
                    });
                    privateSubscription.SpotQuoteSubscription.Unsubscribe();

                    _internalSubscriptions.Remove(subscriptionKey);

                    Unsubscribed.Raise(privateSubscription.Symbol, privateSubscription.TimeFrame);
                }
            }
        }

        private void SubscribeInternal(long symbolId, TimeFrame timeFrame)
        {
            // Sends the subscribe request with the time frame mapped to its protobuf period and
            // SendOnlyFirstTick set to true.
            _communicator.SendRequest(new ProtoSubscribeTrendbarsReq
            {
                SymbolId = symbolId, 
                Period = timeFrame.ToProtoTrendbarPeriod(),
                SendOnlyFirstTick = true
            });
        }

        private void UnsubscribeInternal(long symbolId, TimeFrame timeFrame)
        {
            _communicator.SendRequest(new ProtoUnsubscribeTrendbarsReq
            {
                SymbolId = symbolId,
                Period = timeFrame.ToProtoTrendbarPeriod()
            });
        }

        public override void Dispose()
        {
            // The flag is set before base disposal, so later subscribe and unsubscribe calls
            // become no-ops.
            _isDisposed = true;

            base.Dispose();
        }
    }
}
