/*
 * Disposable contract that exposes the array of tabs available when creating an order.
 */
using System;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection
{
    public interface ICreateOrderTabCollection : IDisposable
    {
        ITabViewModel[] AvailableTabs { get; }
    }
}
