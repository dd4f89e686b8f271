/*
 * Same structure as the standard create-order tab collection, except that the first tab is a
 * deal-ticket view model rather than a market-order tab. The limit, stop and stop-limit tabs
 * follow in that order. All four are created in the constructor and registered with the active-tab
 * registry at once, and Dispose unregisters and disposes the same four tabs.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection
{
    public class ElronexCreateOrderTabCollection : ICreateOrderTabCollection
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public ElronexCreateOrderTabCollection(
            IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<IAsyncWrapper<IElronexNewDealTicketTabViewModel>> dealTicketViewModelFactory,
            IFactory<IAsyncWrapper<INewLimitPendingOrderTabViewModel>> limitOrderViewModelFactory,
            IFactory<IAsyncWrapper<INewStopPendingOrderTabViewModel>> stopOrderFactory,
            IFactory<IAsyncWrapper<INewStopLimitPendingOrderTabViewModel>> stopLimitOrderFactory)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            // The deal-ticket tab takes the first slot, which the standard collection gives to the
            // market-order tab; the pending-order tabs keep the same order.
            AvailableTabs = new ITabViewModel[]
            {
                dealTicketViewModelFactory.Create(),
                limitOrderViewModelFactory.Create(),
                stopOrderFactory.Create(),
                stopLimitOrderFactory.Create()
            };
            _activeTabViewModelRegistry.RegisterAll(AvailableTabs);
        }

        public ITabViewModel[] AvailableTabs { get; }

        public void Dispose()
        {
            // Releases through the registry exactly the array registered in the constructor.
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(AvailableTabs);
        }
    }
}
