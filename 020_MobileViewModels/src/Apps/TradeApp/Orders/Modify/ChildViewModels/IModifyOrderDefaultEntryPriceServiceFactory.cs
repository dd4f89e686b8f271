/*
 * Contract that builds the default entry price service used when modifying an order, from that
 * order's context.
 */
using Mobile.Domain.Context;
using Common.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderDefaultEntryPriceServiceFactory
    {
		IEntryPriceViewModelDefaultPriceService Create(IContext<IOrder> orderContext);
	}
}
