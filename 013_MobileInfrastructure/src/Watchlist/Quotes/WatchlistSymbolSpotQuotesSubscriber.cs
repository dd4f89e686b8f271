/*
 * Keeps a spot quote subscription for one symbol open only while the application is in the
 * foreground. Activation subscribes through the subscription manager and deactivation
 * unsubscribes. Dispose detaches both handlers and drops any open subscription.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;

namespace Mobile.Infrastructure.Watchlist.Quotes
{
	public class WatchlistSymbolSpotQuotesSubscriber : IWatchlistSymbolSpotQuotesSubscriber, IDisposable

	{
		private readonly IForegroundApplicationState _foregroundApplicationState;
		private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
		private readonly ISymbol _symbolModel;

		/// <summary>
		/// Null whenever no subscription is held, for example before activation or after
		/// deactivation.
		/// </summary>
		private ISubscription _spotQuotesSubscription;

		public WatchlistSymbolSpotQuotesSubscriber(ISymbol symbolModel,
			ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
			IForegroundApplicationState foregroundApplicationState)
		{
			_symbolModel = symbolModel;
			_spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
			_foregroundApplicationState = foregroundApplicationState;
			_foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;
			_foregroundApplicationState.Deactivated += OnForegroundApplicationStateDeactivated;

			// If the application is already active at construction, subscribe now rather than wait
			// for an Activated event.
			if (_foregroundApplicationState.IsActive)
				Subscribe();
		}

		private void OnForegroundApplicationStateDeactivated()
		{
			Unsubscribe();
		}

		private void OnForegroundApplicationStateActivated()
		{
			Subscribe();
		}

		private void Subscribe()
		{
			_spotQuotesSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbol(_symbolModel);
		}

		private void Unsubscribe()
		{
			// The null-conditional call makes Unsubscribe harmless when nothing is held, so
			// deactivating or disposing twice does nothing extra.
			_spotQuotesSubscription?.Unsubscribe();
			_spotQuotesSubscription = null;
		}

		public void Dispose()
		{
			_foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
			_foregroundApplicationState.Deactivated -= OnForegroundApplicationStateDeactivated;

			Unsubscribe();
		}
	}
}
