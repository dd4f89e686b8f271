/*
 * Reference-counts market-depth subscribers per symbol. Only the change between "no active
 * subscriber" and "some active subscriber" becomes a subscribe or unsubscribe call on an
 * aggregator. On each aggregator tick, while ready, the batched ids are sent to the server as
 * unsubscribe and then subscribe requests and announced through events. Forced and ordinary
 * subscribers are counted separately, and suspension deactivates only symbols with ordinary
 * subscribers and no forced ones. A context id, raised whenever readiness changes, ties each
 * returned subscription to the state it was made in, so unsubscribes from older subscriptions are
 * ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Infrastructure.Server.Quotes;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Repositories.MarketDepth
{
    [Export(InstanceKind.Single, typeof(IMarketDepthSubscriptionManager))]
    [UsedImplicitly]
    public class MarketDepthSubscriptionManager : ReadyStatusWrapper, IMarketDepthSubscriptionManager
    {
        private readonly ISubscriptionContextIdProvider _contextIdProvider;
        private readonly ISubscriptionFactory<FrontendMarketDepthSubscriptionKey> _quotesSubscriptionFactory;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISubscriptionAggregator<long> _subscriptionAggregator;
        /// <summary>
        /// Maps a symbol id to its number of live forced subscriptions. An entry exists only while
        /// the count is above zero, and any entry keeps the symbol active even while suspended.
        /// </summary>
        private readonly Dictionary<long, int> _symbolsForcedSubscribersCounter = new Dictionary<long, int>();
        /// <summary>
        /// Maps a symbol id to its number of ordinary subscriptions, which make a symbol active
        /// only while not suspended.
        /// </summary>
        private readonly Dictionary<long, int> _symbolsSubscribersCounter = new Dictionary<long, int>();
        private bool _isSuspended;

        public MarketDepthSubscriptionManager(IMarketDepthSubscriptionAggregationIntervalProvider marketDepthSubscriptionAggregationIntervalProvider,
            IFactory<TimeSpan, ISubscriptionAggregator<long>> subscriptionAggregatorFactory,
            IServerCommunicator serverCommunicator,
            ISymbolRepository symbolRepository,
            ISubscriptionFactory<FrontendMarketDepthSubscriptionKey> quotesSubscriptionFactory,
            IFactory<ISubscriptionContextIdProvider> contextIdProviderFactory)
            : base(serverCommunicator, symbolRepository)
        {
            _serverCommunicator = serverCommunicator;
            _quotesSubscriptionFactory = quotesSubscriptionFactory;
            _contextIdProvider = contextIdProviderFactory.Create();
            _subscriptionAggregator = subscriptionAggregatorFactory.Create(marketDepthSubscriptionAggregationIntervalProvider.SubscriptionAggregationInterval);

            _subscriptionAggregator.Tick += OnSubscriptionAggregatorTick;
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
        }

        public event Action SubscriptionsResumed;
        public event Action SubscriptionsSuspended;
        public event Action<long> SymbolSubscriptionForced;

        public event Action<long[]> SubscribedToSymbols;
        public event Action<long[]> UnsubscribedFromSymbols;

        public ISubscription Subscribe(long symbolId, bool isForced = false)
        {
            if (IsReady)
            {
                return SubscribePrivate(symbolId, isForced);
            }

            // When not ready, the subscription carries the invalid context id and no Unsubscribed
            // handler is attached to it, so disposing it never touches the counters.
            var key = new FrontendMarketDepthSubscriptionKey(symbolId, _contextIdProvider.GetInvalidContextId(), isForced);
            return _quotesSubscriptionFactory.Create(key);
        }

        public IEnumerable<long> GetAllSubscribedSymbolIds()
        {
            // Returns the live key view of the ordinary counter only; symbols with only forced
            // subscribers are not included.
            return _symbolsSubscribersCounter.Keys;
        }

        public void SuspendSubscriptions()
        {
            if (_isSuspended)
            {
                return;
            }

            _isSuspended = true;

            // Forced symbols stay active while suspended, so they are excluded: ordinary {1,2}
            // with forced {2} yields [1], and only symbol 1 is unsubscribed.
            var symbolsWithNotForcedSubscription = GetSymbolsWithNotForcedSubscription();
            if (symbolsWithNotForcedSubscription.Length != 0)
            {
                _subscriptionAggregator.UnsubscribeFrom(symbolsWithNotForcedSubscription);
            }

            SubscriptionsSuspended.Raise();
        }

        public void ResumeSubscriptions()
        {
            if (!_isSuspended)
            {
                return;
            }

            _isSuspended = false;

            // This also picks up symbols that got ordinary subscribers during suspension; they
            // were counted but never passed to the aggregator.
            var symbolsWithNotForcedSubscription = GetSymbolsWithNotForcedSubscription();

            if (symbolsWithNotForcedSubscription.Length != 0)
            {
                _subscriptionAggregator.SubscribeTo(symbolsWithNotForcedSubscription);
            }

            SubscriptionsResumed.Raise();
        }

        private ISubscription SubscribePrivate(long symbolId, bool isForced)
        {
            // Comparing the active state before and after the increment means only the first
            // activation reaches the aggregator. For symbol 7, the first ordinary subscriber goes
            // false to true and subscribes, and a second stays true. One added while suspended
            // stays false until ResumeSubscriptions.
            var hasActiveSubscriptionsToBeforeUpdatingCounter = HasActiveSubscriptionsTo(symbolId);

            IncrementSubscriptionsCounter(symbolId, isForced);

            var hasActiveSubscriptionsToAfterUpdatingCounter = HasActiveSubscriptionsTo(symbolId);

            var shouldSubscriptionToAggregatorBeMade = !hasActiveSubscriptionsToBeforeUpdatingCounter
                                                       && hasActiveSubscriptionsToAfterUpdatingCounter;

            if (shouldSubscriptionToAggregatorBeMade)
            {
                _subscriptionAggregator.SubscribeTo(symbolId);

                // Raised only when a forced subscriber is the one that activates the symbol; a
                // forced subscriber added to an already active symbol raises nothing.
                if (isForced)
                {
                    SymbolSubscriptionForced.Raise(symbolId);
                }
            }

            return CreateQuotesSubscription(symbolId, isForced);
        }

        private ISubscriptionWithEvent<FrontendMarketDepthSubscriptionKey> CreateQuotesSubscription(long symbolId, bool isForced)
        {
            // The key records the current context id, which OnSubscriptionUnsubscribed compares
            // later.
            var key = new FrontendMarketDepthSubscriptionKey(symbolId, _contextIdProvider.GetContextId(), isForced);
            var quotesSubscription = _quotesSubscriptionFactory.Create(key);

            quotesSubscription.Unsubscribed += OnSubscriptionUnsubscribed;

            return quotesSubscription;
        }

        private void IncrementSubscriptionsCounter(long symbolId, bool isForced)
        {
            var symbolsSubscribersCounter = GetSymbolsSubscribersCounter(isForced);
            symbolsSubscribersCounter[symbolId] = symbolsSubscribersCounter.GetItemOrDefault(symbolId) + 1;
        }

        private void OnSubscriptionUnsubscribed(ISubscriptionWithEvent<FrontendMarketDepthSubscriptionKey> quotesSubscription, FrontendMarketDepthSubscriptionKey key)
        {
            // The handler is detached first, so a repeated Unsubscribed from the same subscription
            // is not handled again.
            quotesSubscription.Unsubscribed -= OnSubscriptionUnsubscribed;

            // Subscriptions from an earlier context are ignored, because the counters they would
            // decrement may already have been cleared.
            if (key.ContextId != _contextIdProvider.GetContextId())
            {
                return;
            }

            Unsubscribe(key.SymbolId, key.IsForced);
        }

        private void Unsubscribe(long symbolId, bool isForced)
        {
            // Mirrors SubscribePrivate. Removing one of two ordinary subscribers to symbol 7
            // leaves it active, and only removing the last active one unsubscribes it. Removing an
            // ordinary subscriber during suspension changes nothing at the aggregator.
            var hasActiveSubscriptionsToBeforeUpdatingCounter = HasActiveSubscriptionsTo(symbolId);

            DecrementSubscribersCount(symbolId, isForced);

            var hasActiveSubscriptionsToAfterUpdatingCounter = HasActiveSubscriptionsTo(symbolId);

            var shouldUnsubscribeBeMade = hasActiveSubscriptionsToBeforeUpdatingCounter &&
                                          !hasActiveSubscriptionsToAfterUpdatingCounter;

            if (shouldUnsubscribeBeMade)
            {
                _subscriptionAggregator.UnsubscribeFrom(symbolId);
            }
        }

        private void DecrementSubscribersCount(long symbolId, bool isForced)
        {
            var symbolsSubscribersCounter = GetSymbolsSubscribersCounter(isForced);

            // The symbol must already be counted, or the indexer throws KeyNotFoundException.
            // Entries that reach zero are removed, so ContainsKey means "has subscribers".
            symbolsSubscribersCounter[symbolId]--;
            if (symbolsSubscribersCounter[symbolId] > 0)
            {
                return;
            }

            symbolsSubscribersCounter.Remove(symbolId);
        }

        private Dictionary<long, int> GetSymbolsSubscribersCounter(bool isForced)
        {
            return isForced
                ? _symbolsForcedSubscribersCounter
                : _symbolsSubscribersCounter;
        }

        private bool HasActiveSubscriptionsTo(long symbolId)
        {
            if (_symbolsForcedSubscribersCounter.ContainsKey(symbolId))
            {
                return true;
            }

            // A forced subscriber always makes the symbol active; ordinary subscribers do so only
            // outside suspension.
            return !_isSuspended && _symbolsSubscribersCounter.ContainsKey(symbolId);
        }

        private long[] GetSymbolsWithNotForcedSubscription()
        {
            return _symbolsSubscribersCounter
                .Keys
                .Except(_symbolsForcedSubscribersCounter.Keys)
                .ToArray();
        }

        private void OnSubscriptionAggregatorTick(SubscriptionAggregatorEventAgrs<long> args)
        {
            // While not ready, nothing from this tick is sent or announced.
            if (!IsReady)
            {
                return;
            }

            var symbolsToUnsubscribe = args.SymbolsToUnsubscribe;
            var symbolsToSubscribe = args.SymbolsToSubscribe;

            // Unsubscribes go out before subscribes, and each event is raised after its request
            // has been sent.
            if (symbolsToUnsubscribe.Length != 0)
            {
                SendUnsubscribeRequest(symbolsToUnsubscribe);
                UnsubscribedFromSymbols.Raise(symbolsToUnsubscribe);
            }

            if (symbolsToSubscribe.Length != 0)
            {
                SendSubscribeRequest(symbolsToSubscribe);
                SubscribedToSymbols.Raise(symbolsToSubscribe);
            }
        }

        private void SendSubscribeRequest(params long[] symbolId)
        {
            var protoSubscribeDepthQuotesReq = new ProtoSubscribeDepthQuotesReq
            {
                SymbolId = symbolId.ToArray()
            };

            _serverCommunicator.SendRequest(protoSubscribeDepthQuotesReq);
        }

        private void SendUnsubscribeRequest(params long[] symbolIds)
        {
            var protoUnsubscribeDepthQuotesReq = new ProtoUnsubscribeDepthQuotesReq
            {
                SymbolId = symbolIds.ToArray()
            };

            _serverCommunicator.SendRequest(protoUnsubscribeDepthQuotesReq);
        }

        protected override void OnBeforeIsReadyChangedRaised()
        {
            base.OnBeforeIsReadyChangedRaised();

            // Raising the context id invalidates every subscription handed out so far, and
            // clearing the aggregator drops changes batched for the previous state.
            _contextIdProvider.Increase();
            _subscriptionAggregator.Clear();
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            // Counts are reset on every communicator readiness change, in either direction.
            _symbolsSubscribersCounter.Clear();
            _symbolsForcedSubscribersCounter.Clear();
        }

        public override void Dispose()
        {
            base.Dispose();

            _subscriptionAggregator.Tick -= OnSubscriptionAggregatorTick;
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;

            _subscriptionAggregator.Dispose();
        }

        public ISubscription Subscribe(ISymbol symbolModel)
        {
            return Subscribe(symbolModel.Id, false);
        }
    }
}
