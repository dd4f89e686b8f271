/*
 * Displays a platform notification built from the given data.
 */
namespace Mobile.Infrastructure.Notifications
{
    public interface IPlatformNotificationService
    {
        void Show(IPlatformNotification notification);
    }
}
