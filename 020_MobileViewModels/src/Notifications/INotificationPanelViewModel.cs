/*
 * Notification panel state: visibility, a UI-thread collection of notification view models and an
 * overall popup state. It notifies on change and is disposable.
 */
using System;
using System.ComponentModel;
using Common.Domain.PopupNotifications;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Notifications
{
    public interface INotificationPanelViewModel : INotifyPropertyChanged, IDisposable
    {
        bool IsVisible { get; }

        UIThreadCollection<Notifications.INotificationViewModel> Notifications { get; }

        PopupNotificationState State { get; }
    }
}
