/*
 * Builds the fixed set of tabs for creating a standard order: market, limit, stop and stop-limit.
 * Each tab comes from its own factory, and the tabs are registered with the active-tab registry as
 * soon as the collection is constructed. Dispose hands the same array back to the registry, which
 * unregisters and disposes the tabs, so the collection owns its tab lifetimes from construction
 * until Dispose.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection
{
    public class CreateOrderTabCollection : ICreateOrderTabCollection
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public CreateOrderTabCollection(
            IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<IAsyncWrapper<INewMarketOrderTabViewModel>> marketOrderViewModelFactory,
            IFactory<IAsyncWrapper<INewLimitPendingOrderTabViewModel>> limitOrderViewModelFactory,
            IFactory<IAsyncWrapper<INewStopPendingOrderTabViewModel>> stopOrderFactory,
            IFactory<IAsyncWrapper<INewStopLimitPendingOrderTabViewModel>> stopLimitOrderFactory)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            // Each factory call yields an async wrapper that is stored as an ITabViewModel. The
            // array order is both the order exposed through AvailableTabs and the order passed to
            // the registry.
            AvailableTabs = new ITabViewModel[]
            {
                marketOrderViewModelFactory.Create(),
                limitOrderViewModelFactory.Create(),
                stopOrderFactory.Create(),
                stopLimitOrderFactory.Create()
            };
            // Registration happens inside the constructor, so a collection that is never disposed
            // leaves its tabs registered.
            _activeTabViewModelRegistry.RegisterAll(AvailableTabs);
        }

        public ITabViewModel[] AvailableTabs { get; }

        public void Dispose()
        {
            // Passes the same array that was registered, so the registry releases exactly the tabs
            // created here.
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(AvailableTabs);
        }
    }
}
