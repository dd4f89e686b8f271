/*
 * Creates take-profit price limit sources. The market-order variant uses symbol and trade-side
 * contexts, and the pending-order variant adds an entry price context.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using Common.Domain;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    public interface ITakeProfitPriceLimitValueSourceFactory
    {
        IPriceLimitValueSource CreateForMarketOrder(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext);

        IPriceLimitValueSource CreateForPendingOrder(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
    }
}
