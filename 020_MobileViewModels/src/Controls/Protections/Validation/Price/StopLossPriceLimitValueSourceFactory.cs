/*
 * Creates stop loss price limit sources for market and pending orders. Every source gets the stop
 * loss minimum distance factory injected here.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    [Export(InstanceKind.Single, typeof(IStopLossPriceLimitValueSourceFactory))]
    public class StopLossPriceLimitValueSourceFactory : IStopLossPriceLimitValueSourceFactory
    {
        private readonly IStopLossMinDistanceValueSourceFactory _stopLossMinDistanceValueSourceFactory;

        public StopLossPriceLimitValueSourceFactory(IStopLossMinDistanceValueSourceFactory stopLossMinDistanceValueSourceFactory)
        {
            _stopLossMinDistanceValueSourceFactory = stopLossMinDistanceValueSourceFactory;
        }

        public IPriceLimitValueSource CreateForMarketOrder(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext)
        {
            // Each call returns a fresh source, which stays subscribed to the given contexts until
            // the caller disposes it.
            return new StopLossMarketOrderPriceLimitValueSource(
                _stopLossMinDistanceValueSourceFactory, symbolContext, tradeSideContext);
        }

        public IPriceLimitValueSource CreateForPendingOrder(ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext)
        {
            // The pending variant adds the entry price context and takes its base price from it
            // instead of from the symbol's quotes.
            return new StopLossPendingOrderPriceLimitValueSource(_stopLossMinDistanceValueSourceFactory,
                symbolContext, tradeSideContext, entryPriceContext);
        }
    }
}
