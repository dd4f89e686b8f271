/*
 * Declares the factory that builds a stop-loss view model for one symbol from its symbol, trade
 * side and entry price contexts.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories
{
    using Mobile.ViewModels.Controls.Base.StopLoss;
    using Domain.Context;
    using EntryPrices;

    public interface ISymbolStopLossViewModelFactory
    {
        ISymbolStopLossViewModel Create(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
    }
}
