/*
 * Shows a notification, closes it after a delay or at once, and brings it into view.
 */
namespace Common.Domain.PopupNotifications
{
    public interface IPopupNotificationService
    {
        void ShowNotification(IPopupNotification notification);

        void CloseNotificationWithDelay(IPopupNotification notification);

        void CloseNotificationImmediately(IPopupNotification notification);

        void BringNotificationIntoViewNotification(IPopupNotification notification);
    }
}
