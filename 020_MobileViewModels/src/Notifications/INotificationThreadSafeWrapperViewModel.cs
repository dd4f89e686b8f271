/*
 * Wraps one popup notification for display: caption, description, and state with a change event.
 * It also checks whether a notification is the wrapped one, closes immediately and takes a shown
 * callback.
 */
using System;
using Common.Domain.PopupNotifications;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Notifications
{
    public interface INotificationThreadSafeWrapperViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        string Caption { get; }

        string Description { get; }

        PopupNotificationState State { get; }
        
        bool IsMyNotification(IPopupNotification notification);
        
        void CloseNotificationImmediately();

        void OnShown();
        
        event Action StateChanged;
    }
}
