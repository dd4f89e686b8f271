/*
 * The create order screen as a tabbed page view model, declaring nothing new.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderViewModel : ITabbedPageViewModel
    {
    }
}
