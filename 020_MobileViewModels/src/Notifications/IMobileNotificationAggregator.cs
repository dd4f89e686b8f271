/*
 * Reports popup notifications through three events: added, brought into view and removed.
 */
using System;
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications
{
    public interface IMobileNotificationAggregator
    {
        event Action<IPopupNotification> Added;
        event Action<IPopupNotification> BroughtIntoView;
        event Action<IPopupNotification> Removed;
    }
}
