/*
 * Contract for the stop-limit order tab, which adds entry price and expiry view models and a
 * settable limit range to the shared new order tab.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    public interface INewStopLimitPendingOrderTabViewModel : INewOrderTabViewModel
    {
        IEntryPriceViewModel EntryPriceViewModel { get; }
        IPendingOrderExpiryViewModel ExpiryViewModel { get; }
        decimal LimitRange { get; set; }
    }
}
