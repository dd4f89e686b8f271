/*
 * Keeps one optional after-place-order navigation action per lifetime scope, so everything
 * resolved in that scope reads and sets the same value.
 */
using Core.Container;
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    [Export(InstanceKind.PerLifetimeScope, typeof(IAfterPlaceOrderNavigationActionContext))]
    public class AfterPlaceOrderNavigationActionContext : IAfterPlaceOrderNavigationActionContext
    {
        public AfterPlaceOrderNavigationAction? Action { get; set; }
    }
}
