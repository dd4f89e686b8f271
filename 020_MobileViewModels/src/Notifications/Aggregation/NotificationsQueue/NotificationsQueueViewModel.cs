/*
 * Shows one non-aggregatable notification at a time and holds later ones in first-in, first-out
 * order. TryAdd refuses anything the trading filter would aggregate. Otherwise it either wraps the
 * notification through the factory and makes it current, or appends it unwrapped to the queue.
 * Remove disposes the current wrapper and promotes the next queued notification, or drops a queued
 * one. Setting CurrentNotification moves the StateChanged subscription to the new wrapper and
 * raises StateChanged. The thread-safe field's change callback then calls OnShown and raises every
 * property change.
 */
using Common.Domain.PopupNotifications;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Notifications.Aggregation.Trading;
using Mobile.ViewModels.Threading;
using System.Collections.Generic;

namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    public class NotificationsQueueViewModel : ViewModel, INotificationsQueueViewModel
    {
        private readonly IAggregatedTradingNotificationsFilter _aggregatedTradingNotificationsFilter;
        /// <summary>
        /// Holds the wrapper being shown. Its change callback, OnCurrentNotificationChanged, runs
        /// on every Set.
        /// </summary>
        private readonly IMobileThreadSafeField<INotificationThreadSafeWrapperViewModel> _currentNotification;
        /// <summary>
        /// Stores raw notifications. They are wrapped only when promoted to current, and the linked
        /// list allows cheap removal at the front and removal of any entry by value.
        /// </summary>
        private readonly LinkedList<IPopupNotification> _notificationQueue = new LinkedList<IPopupNotification>();
        private readonly IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> _notificationThreadSafeWrapperViewModelFactory;

        public NotificationsQueueViewModel(
            IAggregatedTradingNotificationsFilter aggregatedTradingNotificationsFilter,
            IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> notificationThreadSafeWrapperViewModelFactory)
        {
            _aggregatedTradingNotificationsFilter = aggregatedTradingNotificationsFilter;
            _notificationThreadSafeWrapperViewModelFactory = notificationThreadSafeWrapperViewModelFactory;
            _currentNotification = MobileThreadSafeFields.CreateMutable<INotificationThreadSafeWrapperViewModel>(
                this,
                default,
                OnCurrentNotificationChanged);
            CloseCommand = new MobileRelayCommand(Close);
        }

        public IMobileCommand CloseCommand { get; }

        public event System.Action StateChanged;
        public PopupNotificationState State => CurrentNotification?.State ?? PopupNotificationState.Closed;
        public bool IsEmpty => CurrentNotification == null;

        public INotificationThreadSafeWrapperViewModel CurrentNotification
        {
            get => _currentNotification.Get();
            // The old wrapper is unsubscribed before it is replaced, so its later state changes do
            // not reach this queue. The new one is subscribed after the Set, then listeners are
            // told.
            private set
            {
                UnsubscribeFromNotification(CurrentNotification);
                _currentNotification.Set(value);
                SubscribeToNotification(CurrentNotification);
                StateChanged.Raise();
            }
        }

        public bool TryAdd(IPopupNotification notification)
        {
            // Aggregatable trading notifications are refused so they end up in an aggregated
            // trading entry instead.
            if (_aggregatedTradingNotificationsFilter.CanAggregate(notification))
            {
                return false;
            }

            // While one notification is showing, later ones wait in the queue and are not shown or
            // wrapped yet.
            if (!IsEmpty)
            {
                _notificationQueue.AddLast(notification);
                return true;
            }

            CurrentNotification = _notificationThreadSafeWrapperViewModelFactory.Create(notification);
            return true;
        }

        public void Remove(IPopupNotification notification)
        {
            // When the shown notification is removed, its wrapper is disposed first. The next
            // queued notification is then wrapped and made current, or null leaves the queue
            // empty.
            if (CurrentNotification.IsMyNotification(notification))
            {
                CurrentNotification.Dispose();

                var nextNotification = DequeueNextNotification();
                CurrentNotification = nextNotification == null
                    ? null
                    : _notificationThreadSafeWrapperViewModelFactory.Create(nextNotification);
            }
            else
            {
                // A notification that is not current is dropped from the queue. If it is absent,
                // LinkedList.Remove does nothing.
                _notificationQueue.Remove(notification);
            }
        }

        private void UnsubscribeFromNotification(INotificationThreadSafeWrapperViewModel notification)
        {
            if (notification != null)
            {
                notification.StateChanged -= OnNotificationStateChanged;
            }
        }

        private void SubscribeToNotification(INotificationThreadSafeWrapperViewModel notification)
        {
            if (notification != null)
            {
                notification.StateChanged += OnNotificationStateChanged;
            }
        }

        private void OnNotificationStateChanged()
        {
            StateChanged.Raise();
        }

        private void OnCurrentNotificationChanged(INotificationThreadSafeWrapperViewModel newValue)
        {
            // A newly current wrapper is told it is shown. The value is null when the queue has
            // run dry.
            newValue?.OnShown();
            RaiseAllPropertiesChanged();
        }

        private void Close()
        {
            // Only asks for the current notification to be closed. The queue itself changes later,
            // when Remove is called.
            CurrentNotification.CloseNotificationImmediately();
        }

        private IPopupNotification DequeueNextNotification()
        {
            var first = _notificationQueue.First;

            if (first == null)
            {
                // Null tells Remove that nothing is waiting.
                return default;
            }

            _notificationQueue.RemoveFirst();
            return first.Value;
        }

        public void Dispose()
        {
            CloseCommand.Dispose();
            _currentNotification.Dispose();
        }
    }
}
