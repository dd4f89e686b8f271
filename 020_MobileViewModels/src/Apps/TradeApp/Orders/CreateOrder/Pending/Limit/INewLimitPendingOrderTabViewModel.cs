/*
 * Contract for the limit order tab, which adds entry price and expiry view models to the shared
 * new order tab.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
    public interface INewLimitPendingOrderTabViewModel : INewOrderTabViewModel
    {
        IEntryPriceViewModel EntryPriceViewModel { get; }
        IPendingOrderExpiryViewModel ExpiryViewModel { get; }
    }
}
