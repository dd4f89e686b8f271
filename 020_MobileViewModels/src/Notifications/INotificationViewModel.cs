/*
 * Base notification contract: an empty flag, a state with a change event, a close command, and
 * removal of a given popup notification.
 */
using System.ComponentModel;
using Common.Domain.PopupNotifications;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Notifications
{
    public interface INotificationViewModel : INotifyPropertyChanged
    {
        bool IsEmpty { get; }
        PopupNotificationState State { get; }
        IMobileCommand CloseCommand { get; }

        void Remove(IPopupNotification notification);

        event System.Action StateChanged;
    }
}
