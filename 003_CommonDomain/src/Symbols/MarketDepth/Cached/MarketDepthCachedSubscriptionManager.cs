/*
 * Reference-counts cached market depth subscriptions per symbol id. The first subscriber to a
 * symbol registers it with the scheduled refresh service, and the last one to leave removes it.
 * Each subscription also holds its own spot quote subscription for the symbol, released when it
 * unsubscribes. A context id stamped on each subscription ties it to the readiness state it was
 * created in. On every readiness change the id is increased and the counters cleared, so
 * unsubscribes from older subscriptions are ignored.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    [Export(InstanceKind.Single, typeof(IMarketDepthCachedSubscriptionManager))]
    public class
        MarketDepthCachedSubscriptionManager : ReadyStatusWrapper,
            IMarketDepthCachedSubscriptionManager
    {
        private readonly IMarkedDepthScheduledRefreshService _markedDepthScheduledRefreshService;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISubscriptionFactory<CachedMarketDepthSubscriptionKey>
            _spotQuotesSubscriptionFactory;
        private readonly ISubscriptionContextIdProvider _contextIdProvider;

        private readonly Dictionary<long, int> _subscribersCounters = new Dictionary<long, int>();

        public MarketDepthCachedSubscriptionManager(IMarkedDepthScheduledRefreshService markedDepthScheduledRefreshService,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            ISubscriptionFactory<CachedMarketDepthSubscriptionKey> spotQuotesSubscriptionFactory,
            IFactory<ISubscriptionContextIdProvider> contextIdProviderFactory) : base(
            markedDepthScheduledRefreshService)
        {
            _markedDepthScheduledRefreshService = markedDepthScheduledRefreshService;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _spotQuotesSubscriptionFactory = spotQuotesSubscriptionFactory;
            _contextIdProvider = contextIdProviderFactory.Create();

            _markedDepthScheduledRefreshService.IsReadyChanged += OnMarkedDepthScheduledRefreshServiceIsReadyChanged;
        }

        public ISubscription Subscribe(ISymbol symbolModel)
        {
            // While the refresh service is not ready, the caller still gets a subscription, but
            // with the invalid context id and an empty spot subscription. It is not counted,
            // schedules nothing and has no unsubscribe handler attached.
            if (!_markedDepthScheduledRefreshService.IsReady)
            {
                CachedMarketDepthSubscriptionKey contraintKey =
                    new CachedMarketDepthSubscriptionKey(symbolModel, _contextIdProvider.GetInvalidContextId(),
                        EmptySpotQuotesSubscription.Instance);
                return _spotQuotesSubscriptionFactory.Create(contraintKey);
            }

            long symbolId = symbolModel.Id;

            // Example: the first Subscribe for symbol 7 stores 1 and schedules the refresh; a
            // second stores 2 without scheduling again.
            if (_subscribersCounters.ContainsKey(symbolId))
            {
                _subscribersCounters[symbolId]++;
            }
            else
            {
                _subscribersCounters.Add(symbolId, 1);
                _markedDepthScheduledRefreshService.AddSymbol(symbolModel);
            }

            ISubscription spotQuotesSubscription = _spotQuoteSubscriptionManager
                .SubscribeToSymbols(symbolModel.AsArray());
            CachedMarketDepthSubscriptionKey key = new CachedMarketDepthSubscriptionKey(symbolModel, _contextIdProvider.GetContextId(),
                    spotQuotesSubscription);
            ISubscriptionWithEvent<CachedMarketDepthSubscriptionKey> subscription = _spotQuotesSubscriptionFactory.Create(key);
            subscription.Unsubscribed += OnSubscriptionUnsubscribed;

            return subscription;
        }

        private void OnMarkedDepthScheduledRefreshServiceIsReadyChanged()
        {
            // Counters are cleared only here, together with the id increase; the unsubscribe
            // handler relies on that pairing.
            _contextIdProvider.Increase();
            _subscribersCounters.Clear();
        }

        private void OnSubscriptionUnsubscribed(ISubscriptionWithEvent<CachedMarketDepthSubscriptionKey> subscriptionWithEvent, CachedMarketDepthSubscriptionKey key)
        {
            subscriptionWithEvent.Unsubscribed -= OnSubscriptionUnsubscribed;

            // Stale keys are skipped before the counters are touched. Their entries were cleared,
            // so decrementing would fail on a missing key or miscount a newer subscriber.
            if (key.ContextId != _contextIdProvider.GetContextId())
            {
                return;
            }

            long symbolId = key.SymbolModel.Id;
            _subscribersCounters[symbolId]--;

            // On reaching zero, the symbol leaves the refresh loop and its entry is dropped, so a
            // later Subscribe counts from 1 and schedules it again.
            if (_subscribersCounters[symbolId] == 0)
            {
                _markedDepthScheduledRefreshService.RemoveSymbol(key.SymbolModel);
                _subscribersCounters.Remove(symbolId);
            }

            key.SpotQuotesSubscription.Unsubscribe();
        }

        public override void Dispose()
        {
            _markedDepthScheduledRefreshService.IsReadyChanged -= OnMarkedDepthScheduledRefreshServiceIsReadyChanged;
            base.Dispose();
        }
    }
}
