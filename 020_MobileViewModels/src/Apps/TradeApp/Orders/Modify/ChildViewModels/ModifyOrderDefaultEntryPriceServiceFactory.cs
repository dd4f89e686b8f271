/*
 * Single shared factory that, for each order context passed in, builds a new default-price service
 * returning that order's entry price, so each modify screen gets a service tied to its own order.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Common.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    [Export(InstanceKind.Single, typeof(IModifyOrderDefaultEntryPriceServiceFactory))]
    public class ModifyOrderDefaultEntryPriceServiceFactory : IModifyOrderDefaultEntryPriceServiceFactory
    {
        public IEntryPriceViewModelDefaultPriceService Create(IContext<IOrder> orderContext)
        {
            return new ModifyOrderEntryPriceViewModelDefaultPriceService(orderContext);
        }
    }
}
