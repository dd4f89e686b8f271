/*
 * Contract for the stop order tab, which adds entry price and expiry view models to the shared new
 * order tab.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop
{
    public interface INewStopPendingOrderTabViewModel : INewOrderTabViewModel
    {
        IEntryPriceViewModel EntryPriceViewModel { get; }
        
        IPendingOrderExpiryViewModel ExpiryViewModel { get; }
    }
}
