/*
 * Builds one watchlist quote subscriber per symbol and passes each one the single shared
 * subscription manager and foreground application state injected here.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;

namespace Mobile.Infrastructure.Watchlist.Quotes
{
	[Export(InstanceKind.Single, typeof (IWatchlistSymbolSpotQuotesSubscriberFactory))]
	public class WatchlistSymbolSpotQuotesSubscriberFactory : IWatchlistSymbolSpotQuotesSubscriberFactory
	{
		private readonly IForegroundApplicationState _foregroundApplicationState;
		private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;

		public WatchlistSymbolSpotQuotesSubscriberFactory(ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
			IForegroundApplicationState foregroundApplicationState)
		{
			_spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
			_foregroundApplicationState = foregroundApplicationState;
		}

		/// <summary>
		/// The new subscriber may subscribe at once if the application is active. The caller owns
		/// it and must dispose the concrete subscriber to release its subscription and event
		/// handlers.
		/// </summary>
		public IWatchlistSymbolSpotQuotesSubscriber Create(ISymbol symbolModel)
		{
			return new WatchlistSymbolSpotQuotesSubscriber(symbolModel, _spotQuoteSubscriptionManager,
				_foregroundApplicationState);
		}
	}
}
