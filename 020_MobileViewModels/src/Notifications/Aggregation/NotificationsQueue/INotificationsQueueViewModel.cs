/*
 * Aggregated notification that exposes its current wrapped notification.
 */
namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    public interface INotificationsQueueViewModel : IAggregatedNotificationViewModel
    {
        INotificationThreadSafeWrapperViewModel CurrentNotification { get; }
    }
}
