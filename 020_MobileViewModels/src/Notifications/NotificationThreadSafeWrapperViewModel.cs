/*
 * Wraps one popup notification for display. Caption, Description and State are exposed as
 * calculated fields created with this object and their property names. The class's explicit
 * RaisePropertyChanged implementations lead to its PropertyChanged event. For a two-state
 * notification, it listens to the notification's StateChanged, refreshes all three fields and
 * re-raises a parameterless StateChanged. Closing goes through the popup service and OnShown goes
 * to the notification, while Dispose only detaches the two-state handler. A fresh instance is
 * exported per dependency.
 */
using Common.Domain.PopupNotifications;
using Common.ViewModels.Notifications;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Notifications
{
    [Export(InstanceKind.PerDependency, typeof(INotificationThreadSafeWrapperViewModel))]
    public class NotificationThreadSafeWrapperViewModel : INotificationThreadSafeWrapperViewModel
    {
        private readonly ICalculatedField<string> _caption;
        private readonly ICalculatedField<string> _description;
        private readonly IPopupNotification _notification;
        private readonly IPopupNotificationService _popupNotificationService;
        private readonly ICalculatedField<PopupNotificationState> _state;
        private readonly ITwoStatePopupNotification _twoStatePopupNotification;

        public NotificationThreadSafeWrapperViewModel(
            IPopupNotification notification,
            IPopupNotificationService popupNotificationService)
        {
            _notification = notification;
            _popupNotificationService = popupNotificationService;
            _caption = CalculatedFields.CreateCalculatedField(this, nameof(Caption), () => _notification.Caption);
            _description = CalculatedFields.CreateCalculatedField(
                this,
                nameof(Description),
                () => _notification.Description);
            _state = CalculatedFields.CreateCalculatedField(this, nameof(State), () => _notification.State);

            // The cast yields null for a notification that does not have two states, and the
            // subscription is skipped.
            _twoStatePopupNotification = notification as ITwoStatePopupNotification;

            if (_twoStatePopupNotification != null)
            {
                _twoStatePopupNotification.StateChanged += OnStateChanged;
            }
        }

        public string Caption => _caption.Value;

        public string Description => _description.Value;

        public PopupNotificationState State => _state.Value;

        public event Action StateChanged;

        public bool IsMyNotification(IPopupNotification notification)
        {
            // Both operands are interface-typed, so this is a reference comparison. An equal but
            // distinct notification object does not match.
            return _notification == notification;
        }

        public void CloseNotificationImmediately()
        {
            _popupNotificationService.CloseNotificationImmediately(_notification);
        }

        public void OnShown()
        {
            _notification.OnShown();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void IViewModelWithRaisePropertyChanged.RaisePropertyChanged(string propertyName)
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        void IViewModelWithRaisePropertyChanged.RaisePropertyChanged(PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e);
        }

        private void RaisePropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged.Raise(this, e);
        }

        /// <summary>
        /// All three fields are refreshed before StateChanged is raised, so listeners that read
        /// State right away see the new value.
        /// </summary>
        private void OnStateChanged(ITwoStatePopupNotification sender)
        {
            _caption.Refresh();
            _description.Refresh();
            _state.Refresh();

            StateChanged.Raise();
        }

        /// <summary>
        /// Detaching stops the notification from calling into this wrapper after it has been
        /// replaced or removed.
        /// </summary>
        public void Dispose()
        {
            if (_twoStatePopupNotification != null)
            {
                _twoStatePopupNotification.StateChanged -= OnStateChanged;
            }
        }
    }
}
