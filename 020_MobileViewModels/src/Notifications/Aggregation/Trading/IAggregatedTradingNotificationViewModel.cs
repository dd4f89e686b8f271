/*
 * Aggregated trading notification that sums up its contents: the first wrapped notification,
 * whether there are several, and counts with flags for succeeded orders and for errors.
 */
namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    public interface IAggregatedTradingNotificationViewModel : IAggregatedNotificationViewModel
    {
        INotificationThreadSafeWrapperViewModel FirstNotification { get; }

        bool HasMultipleNotifications { get; }

        bool HasSucceededOrders { get; }

        int SucceededOrdersCount { get; }

        bool HasErrors { get; }

        int ErrorsCount { get; }
    }
}
