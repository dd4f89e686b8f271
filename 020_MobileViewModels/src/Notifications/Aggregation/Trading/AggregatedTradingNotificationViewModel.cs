/*
 * Groups trading notifications that the filter accepts into one panel entry, with counts of errors
 * and succeeded orders and a combined state. TryAdd wraps only the first accepted notification for
 * display and flags further ones. It recomputes the counts and state, subscribes to two-state
 * notifications and calls OnShown. Remove never shrinks the aggregated set. It records the removal
 * and sets IsEmpty once every aggregated notification has been removed. Close asks the popup
 * service to close all of them, and Dispose detaches the handlers.
 */
using Common.Domain.PopupNotifications;
using Common.ViewModels.Notifications;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    public class AggregatedTradingNotificationViewModel : ViewModel, IAggregatedTradingNotificationViewModel
    {
        /// <summary>
        /// A set, so adding the same notification twice does not count it twice.
        /// </summary>
        private readonly HashSet<IPopupNotification> _aggregatedNotifications = new HashSet<IPopupNotification>();
        private readonly IAggregatedNotificationStateCalculator _aggregatedNotificationStateCalculator;
        private readonly IAggregatedTradingNotificationsFilter _filter;
        private readonly IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> _notificationThreadSafeWrapperViewModelFactory;

        /// <summary>
        /// Removals are tracked separately. The aggregated set keeps removed notifications, so
        /// counts and State still include them.
        /// </summary>
        private readonly List<IPopupNotification> _removedNotifications = new List<IPopupNotification>();
        private readonly IPopupNotificationService _popupNotificationService;

        public AggregatedTradingNotificationViewModel(
            IAggregatedTradingNotificationsFilter filter,
            IAggregatedNotificationStateCalculator aggregatedNotificationStateCalculator,
            IPopupNotificationService popupNotificationService,
            IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> notificationThreadSafeWrapperViewModelFactory)
        {
            _filter = filter;
            _aggregatedNotificationStateCalculator = aggregatedNotificationStateCalculator;
            _popupNotificationService = popupNotificationService;
            _notificationThreadSafeWrapperViewModelFactory = notificationThreadSafeWrapperViewModelFactory;
            CloseCommand = new MobileRelayCommand(Close);
        }

        public bool IsEmpty { get; private set; }

        public INotificationThreadSafeWrapperViewModel FirstNotification { get; private set; }

        public bool HasMultipleNotifications { get; private set; }

        public bool HasSucceededOrders { get; private set; }

        public int SucceededOrdersCount { get; private set; }

        public bool HasErrors { get; private set; }

        public int ErrorsCount { get; private set; }

        public PopupNotificationState State { get; private set; }

        public IMobileCommand CloseCommand { get; }

        public event System.Action StateChanged;

        public bool TryAdd(IPopupNotification notification)
        {
            if (!_filter.CanAggregate(notification))
            {
                return false;
            }

            // Any accepted notification makes the entry non-empty again.
            IsEmpty = false;

            if (FirstNotification == null)
            {
                FirstNotification = _notificationThreadSafeWrapperViewModelFactory.Create(notification);
            }
            else
            {
                HasMultipleNotifications = true;
            }

            _aggregatedNotifications.Add(notification);
            // UpdateProperties raises StateChanged before the property change notifications below.
            UpdateProperties();
            RaiseAllPropertiesChanged();

            // Only two-state notifications report later state changes. Each such change reruns
            // UpdateProperties through OnStateChanged.
            if (notification is ITwoStatePopupNotification twoStatePopupNotification)
            {
                twoStatePopupNotification.StateChanged += OnStateChanged;
            }

            // OnShown goes to the raw notification. The FirstNotification wrapper is not told.
            notification.OnShown();

            return true;
        }

        public void Remove(IPopupNotification notification)
        {
            if (!_aggregatedNotifications.Contains(notification))
            {
                return;
            }

            _removedNotifications.Add(notification);
            // SetEquals ignores order and duplicates. For example, with aggregated {A, B},
            // removing A gives [A], so the entry is not empty; after B it gives [A, B], so it is
            // empty.
            IsEmpty = _aggregatedNotifications.SetEquals(_removedNotifications);
        }

        private void Close()
        {
            foreach (var popupNotification in _aggregatedNotifications)
            {
                _popupNotificationService.CloseNotificationImmediately(popupNotification);
            }
        }

        /// <summary>
        /// Rebuilds the counts from scratch on every call. Error counts as an error, and Opened,
        /// Closed and Closing count as succeeded orders. InProgress, Success, Partial, Information
        /// and Hidden count as neither. For example, states Error, Opened and InProgress give
        /// ErrorsCount 1 and SucceededOrdersCount 1.
        /// </summary>
        private void UpdateProperties()
        {
            HasErrors = false;
            HasSucceededOrders = false;
            ErrorsCount = 0;
            SucceededOrdersCount = 0;

            foreach (var notification in _aggregatedNotifications)
            {
                var state = notification.State;

                switch (state)
                {
                    case PopupNotificationState.Error:
                        HasErrors = true;
                        ErrorsCount++;
                        break;
                    case PopupNotificationState.Opened:
                    case PopupNotificationState.Closed:
                    case PopupNotificationState.Closing:
                        HasSucceededOrders = true;
                        SucceededOrdersCount++;
                        break;
                }
            }

            var notificationStates = _aggregatedNotifications
                .Select(notification => notification.State)
                .ToArray();
            // The combined state uses the shared calculator, so the example above gives Error.
            State = _aggregatedNotificationStateCalculator.Calculate(notificationStates);

            StateChanged.Raise();
        }

        /// <summary>
        /// The sender is ignored, and every notification's state is read again.
        /// </summary>
        private void OnStateChanged(ITwoStatePopupNotification sender)
        {
            UpdateProperties();
            RaiseAllPropertiesChanged();
        }

        public void Dispose()
        {
            CloseCommand.Dispose();
            FirstNotification?.Dispose();

            // Detaches from every two-state notification ever added, including removed ones, since
            // the set keeps them.
            foreach (var twoStatePopupNotification in _aggregatedNotifications
                .OfType<ITwoStatePopupNotification>())
            {
                twoStatePopupNotification.StateChanged -= OnStateChanged;
            }
        }
    }
}
