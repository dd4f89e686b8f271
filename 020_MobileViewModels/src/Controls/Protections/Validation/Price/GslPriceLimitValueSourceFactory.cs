/*
 * Creates guaranteed stop loss price limit sources for market and pending orders, passing each the
 * one minimum distance factory this factory was given. Each call builds a new source that
 * subscribes to the supplied contexts.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    [Export(InstanceKind.Single, typeof(IGslPriceLimitValueSourceFactory))]
    public class GslPriceLimitValueSourceFactory : IGslPriceLimitValueSourceFactory
    {
        private readonly IGuaranteedStopLossMinDistanceValueSourceFactory _guaranteedStopLossMinDistanceValueSourceFactory;

        public GslPriceLimitValueSourceFactory(
            IGuaranteedStopLossMinDistanceValueSourceFactory guaranteedStopLossMinDistanceValueSourceFactory)
        {
            _guaranteedStopLossMinDistanceValueSourceFactory = guaranteedStopLossMinDistanceValueSourceFactory;
        }

        public IPriceLimitValueSource CreateForMarketOrder(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext)
        {
            // The caller owns the returned source and must dispose it to remove its context
            // subscriptions and dispose its distance source.
            return new GuaranteedStopLossMarketOrderPriceLimitValueSource(
                _guaranteedStopLossMinDistanceValueSourceFactory, symbolContext, tradeSideContext);
        }

        public IPriceLimitValueSource CreateForPendingOrder(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext)
        {
            // Pending orders also need the entry price context, which the source watches and uses
            // as its base price.
            return new GuaranteedStopLossPendingOrderPriceLimitValueSource(_guaranteedStopLossMinDistanceValueSourceFactory,
                symbolContext, tradeSideContext, entryPriceContext);
        }
    }
}
