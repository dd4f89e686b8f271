/*
 * Creates take profit price limit sources for market and pending orders, each built around the
 * take profit minimum distance factory supplied to the constructor.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    [Export(InstanceKind.Single, typeof(ITakeProfitPriceLimitValueSourceFactory))]

    public class TakeProfitPriceLimitValueSourceFactory : ITakeProfitPriceLimitValueSourceFactory
    {
        private readonly ITakeProfitMinDistanceValueSourceFactory _takeProfitMinDistanceValueSourceFactory;

        public TakeProfitPriceLimitValueSourceFactory(ITakeProfitMinDistanceValueSourceFactory takeProfitMinDistanceValueSourceFactory)
        {
            _takeProfitMinDistanceValueSourceFactory = takeProfitMinDistanceValueSourceFactory;
        }

        public IPriceLimitValueSource CreateForMarketOrder(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext)
        {
            // Each call returns a new source, which listens to the symbol and trade side contexts
            // until the caller disposes it.
            return new TakeProfitMarketOrderPriceLimitValueSource(
                _takeProfitMinDistanceValueSourceFactory, symbolContext, tradeSideContext);
        }

        public IPriceLimitValueSource CreateForPendingOrder(ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext)
        {
            // Pending orders also pass the entry price context, which becomes the base of the
            // limit.
            return new TakeProfitPendingOrderPriceLimitValueSource(_takeProfitMinDistanceValueSourceFactory,
                symbolContext, tradeSideContext, entryPriceContext);
        }
    }
}
