/*
 * Notification view model that tries to take in another popup notification and returns whether it
 * was added.
 */
using System;
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.Aggregation
{
    public interface IAggregatedNotificationViewModel : INotificationViewModel, IDisposable
    {
        bool TryAdd(IPopupNotification notification);
    }
}
