/*
 * Keeps the list of notification entries shown in the panel, driven by the aggregator's Added,
 * Removed and BroughtIntoView events on the main thread. A new notification first removes other
 * lowest-priority active notifications. It is then offered to each existing aggregated entry, and
 * only if none accepts does the factory build a new entry. A removal is passed to every entry, and
 * entries that become empty are unsubscribed, dropped and disposed. After each change, IsVisible
 * and State are recomputed from the entries' states through the shared calculator.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Domain.PopupNotifications;
using Mobile.ViewModels.Notifications.Aggregation;
using Mobile.ViewModels.Notifications.Factories;

namespace Mobile.ViewModels.Notifications
{
    [Export(InstanceKind.PerDependency, typeof(INotificationPanelViewModel))]
    public class NotificationPanelViewModel : ViewModel, INotificationPanelViewModel
    {
        private readonly IAggregatedNotificationStateCalculator _aggregatedNotificationStateCalculator;
        /// <summary>
        /// Every notification the panel currently knows, whichever entry holds it. It decides
        /// between adding and refreshing in OnNotificationBroughtIntoView and feeds the
        /// lowest-priority sweep.
        /// </summary>
        private readonly HashSet<IPopupNotification> _activeNotifications = new HashSet<IPopupNotification>();
        private readonly IMobileNotificationAggregator _notificationAggregator;
        private readonly ObservableCollection<INotificationViewModel> _notificationsCollection;
        private readonly INotificationViewModelsFactory _notificationViewModelsFactory;
        private bool _isVisible;
        private PopupNotificationState _state;

        public NotificationPanelViewModel(
            IMobileNotificationAggregator notificationAggregator,
            INotificationViewModelsFactory notificationViewModelsFactory,
            IAggregatedNotificationStateCalculator aggregatedNotificationStateCalculator)
        {
            _notificationAggregator = notificationAggregator;
            _notificationViewModelsFactory = notificationViewModelsFactory;
            _aggregatedNotificationStateCalculator = aggregatedNotificationStateCalculator;
            _notificationsCollection = new ObservableCollection<INotificationViewModel>();
            // The UI-thread view of the collection is what gets exposed, and Dispose releases it.
            Notifications = _notificationsCollection.AsUIThreadCollection();

            _notificationAggregator.Added += AddNotification;
            _notificationAggregator.Removed += RemoveNotification;
            _notificationAggregator.BroughtIntoView += OnNotificationBroughtIntoView;
        }

        public UIThreadCollection<INotificationViewModel> Notifications { get; }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            private set
            {
                // Unchanged values raise no PropertyChanged.
                if (_isVisible == value)
                {
                    return;
                }

                _isVisible = value;
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        public PopupNotificationState State
        {
            get
            {
                return _state;
            }
            private set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        private void OnNotificationBroughtIntoView(IPopupNotification notification)
        {
            ThreadAssert.IsMain();

            // An unknown notification is added as if Added had fired. A known one only triggers a
            // recompute of the panel properties.
            if (!_activeNotifications.Contains(notification))
            {
                AddNotification(notification);
                return;
            }

            InvalidateViewProperties();
        }

        private void AddNotification(IPopupNotification notification)
        {
            ThreadAssert.IsMain();

            _activeNotifications.Add(notification);
            // Runs before the notification is placed in an entry. For example, with active {A
            // lowest priority, B}, adding C removes A. The new notification is never removed by
            // its own arrival, even if it is lowest priority.
            RemoveAllLowestPriorityNotificationsExcept(notification);

            foreach (var aggregatedNotificationViewModel in _notificationsCollection.OfType<IAggregatedNotificationViewModel>())
            {
                // The first accepting entry wins, and the method returns without recomputing here.
                // The trading aggregate raises StateChanged from UpdateProperties, which reaches
                // InvalidateViewProperties through the subscription below.
                if (aggregatedNotificationViewModel.TryAdd(notification))
                {
                    return;
                }
            }

            var notificationViewModel = _notificationViewModelsFactory.Create(notification);
            // The subscription is made before the entry joins the collection, so later state
            // changes keep the panel state current.
            notificationViewModel.StateChanged += OnNotificationStateChanged;
            _notificationsCollection.Add(notificationViewModel);

            InvalidateViewProperties();
        }

        private void RemoveAllLowestPriorityNotificationsExcept(IPopupNotification popupNotification)
        {
            // The snapshot is needed because RemoveNotification edits _activeNotifications during
            // the loop.
            foreach (var lowestPriorityActiveNotification in _activeNotifications
                .Where(x => x.LowestPriority && x != popupNotification)
                .ToList())
            {
                RemoveNotification(lowestPriorityActiveNotification);
            }
        }

        private void OnNotificationStateChanged()
        {
            InvalidateViewProperties();
        }

        private void RemoveNotification(IPopupNotification notification)
        {
            ThreadAssert.IsMain();

            _activeNotifications.Remove(notification);

            // A snapshot, because empty entries are removed from the collection inside the loop.
            // Every entry is offered the removal.
            foreach (var notificationViewModel in _notificationsCollection.ToArray())
            {
                notificationViewModel.Remove(notification);

                if (notificationViewModel.IsEmpty)
                {
                    // The handler is detached before the entry is removed and disposed, so a
                    // disposed entry cannot trigger a recompute.
                    notificationViewModel.StateChanged -= OnNotificationStateChanged;
                    _notificationsCollection.Remove(notificationViewModel);
                    notificationViewModel.DisposeIfDisposable();
                }
            }

            InvalidateViewProperties();
        }

        private void InvalidateViewProperties()
        {
            ThreadAssert.IsMain();

            // The panel is visible exactly when at least one entry exists.
            IsVisible = _notificationsCollection.Count > 0;

            var notificationStates = _notificationsCollection
                .Select(model => model.State)
                .ToArray();
            // With no entries, the calculator returns Closed.
            State = _aggregatedNotificationStateCalculator.Calculate(notificationStates);
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            foreach (var notificationViewModel in _notificationsCollection)
            {
                notificationViewModel.StateChanged -= OnNotificationStateChanged;
                notificationViewModel.DisposeIfDisposable();
            }

            _notificationAggregator.Added -= AddNotification;
            _notificationAggregator.Removed -= RemoveNotification;
            _notificationAggregator.BroughtIntoView -= OnNotificationBroughtIntoView;
            Notifications.Dispose();
        }
    }
}
