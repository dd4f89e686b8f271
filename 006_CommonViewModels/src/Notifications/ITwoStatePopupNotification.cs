using System;
using Common.Domain.PopupNotifications;

namespace Common.ViewModels.Notifications
{
    /// <summary>
    /// Combines the state and enabled changes into one event.
    /// </summary>
    public interface ITwoStatePopupNotification : IPopupNotification
    {
        /// <summary>
        /// Fires when either <see cref="IPopupNotification.State"/> or <see cref="IPopupNotification.IsEnabled"></see> changes.
        /// </summary>
        event Action<ITwoStatePopupNotification> StateChanged;
    }
}
