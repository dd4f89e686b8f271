/*
 * Batches quote subscription changes before passing them to the spot quote client. Subscribe and
 * unsubscribe calls only feed an aggregator built with a 200 ms interval. On each aggregator tick,
 * the accumulated removals are sent first and then the additions, and empty sets are skipped.
 * Subscribed is a pass-through to the client's own SubscribedTo event.
 */
using System;
using System.Linq;
using Common.Domain.Symbols.Quotes;
using Common.Infrastructure.Server.Symbol.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Quotes
{
	[Export(InstanceKind.Single, typeof (IQuoteSubscriptionService))]
	public class OptimizedQuoteSubscriptionService : IQuoteSubscriptionService
	{
		/// <summary>
		/// In milliseconds. Changes made within one interval are merged into a single tick.
		/// </summary>
		private const int SubscriptionAggregatorInterval = 200;

		private readonly ISpotQuoteSubscriptionClient _spotQuoteSubscriptionClient;
		private readonly ISubscriptionAggregator<long> _subscriptionAggregator;

		public OptimizedQuoteSubscriptionService(ISpotQuoteSubscriptionClient spotQuoteSubscriptionClient, IFactory<TimeSpan, ISubscriptionAggregator<long>> subscriptionAggregatorFactory)
		{
			_spotQuoteSubscriptionClient = spotQuoteSubscriptionClient;

			_subscriptionAggregator = subscriptionAggregatorFactory.Create(TimeSpan.FromMilliseconds(SubscriptionAggregatorInterval));
			_subscriptionAggregator.Tick += OnSubscriptionAggregatorTick;
		}

		public void SubscribeTo(long[] newSymbolIds)
		{
			_subscriptionAggregator.SubscribeTo(newSymbolIds);
		}

		public void UnsubscribeFrom(long[] unusedSymbolIds)
		{
			_subscriptionAggregator.UnsubscribeFrom(unusedSymbolIds);
		}

		/// <summary>
		/// Handlers attach to the client's event, so they fire on the client's confirmations rather
		/// than on the calls to SubscribeTo.
		/// </summary>
		public event Action<long[]> Subscribed
		{
			add { _spotQuoteSubscriptionClient.SubscribedTo += value; }
			remove { _spotQuoteSubscriptionClient.SubscribedTo -= value; }
		}

		private void OnSubscriptionAggregatorTick(SubscriptionAggregatorEventAgrs<long> args)
		{
			// Unsubscribe runs before subscribe within a tick, so a symbol removed and re-added in
			// the same batch ends subscribed.
			if(!args.SymbolsToUnsubscribe.IsEmpty())
			{
				_spotQuoteSubscriptionClient.Unsubscribe(args.SymbolsToUnsubscribe);
			}

			if(args.SymbolsToSubscribe.Any())
			{
				_spotQuoteSubscriptionClient.Subscribe(args.SymbolsToSubscribe);
			}
		}

		/// <summary>
		/// Detaches only the tick handler. Subscriptions already placed with the client are left as
		/// they are.
		/// </summary>
		public void Dispose()
		{
			_subscriptionAggregator.Tick -= OnSubscriptionAggregatorTick;
		}
	}
}
