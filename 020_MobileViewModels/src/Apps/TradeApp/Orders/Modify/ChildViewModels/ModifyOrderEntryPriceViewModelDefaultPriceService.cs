/*
 * Supplies the default entry price for a modify screen by returning the entry price of the order
 * held in the given context.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading.Orders;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public class ModifyOrderEntryPriceViewModelDefaultPriceService : IEntryPriceViewModelDefaultPriceService
    {
        private readonly IContext<IOrder> _originalOrderContext;

        public ModifyOrderEntryPriceViewModelDefaultPriceService(IContext<IOrder> originalOrderContext)
        {
            _originalOrderContext = originalOrderContext;
        }

        public decimal? GetDefaultPrice(ISymbol symbolModel)
        {
            // The context is read on every call, so the result follows whatever order the context
            // holds at that time. The symbol argument is not used.
            return _originalOrderContext.Value.EntryPrice;
        }
    }
}
