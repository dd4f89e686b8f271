/*
 * Builds a new panel entry for a notification that no existing aggregated entry accepted.
 * Aggregatable trading notifications get an AggregatedTradingNotificationViewModel, and all others
 * get a NotificationsQueueViewModel. Both are given the same filter, and the new entry is handed
 * the notification at once, so it is not empty when returned. Its injected filter, calculator,
 * popup service and wrapper factory are shared by every entry it creates, and it is exported as
 * one shared instance.
 */
using Common.Domain.PopupNotifications;
using Common.ViewModels.PopupNotification;
using Common.ViewModels.PopupNotifications;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Notifications.Aggregation;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using Mobile.ViewModels.Notifications.Aggregation.Trading;

namespace Mobile.ViewModels.Notifications.Factories
{
    [Export(InstanceKind.Single, typeof(INotificationViewModelsFactory))]
    public class NotificationViewModelsFactory : INotificationViewModelsFactory
    {
        private readonly IAggregatedNotificationStateCalculator _aggregatedNotificationStateCalculator;
        private readonly IAggregatedTradingNotificationsFilter _aggregatedTradingNotificationsFilter;
        private readonly IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> _notificationThreadSafeWrapperViewModelFactory;
        private readonly IPopupNotificationService _popupNotificationService;

        public NotificationViewModelsFactory(
            IAggregatedTradingNotificationsFilter aggregatedTradingNotificationsFilter,
            IAggregatedNotificationStateCalculator aggregatedNotificationStateCalculator,
            IPopupNotificationService popupNotificationService,
            IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> notificationThreadSafeWrapperViewModelFactory)
        {
            _aggregatedTradingNotificationsFilter = aggregatedTradingNotificationsFilter;
            _aggregatedNotificationStateCalculator = aggregatedNotificationStateCalculator;
            _popupNotificationService = popupNotificationService;
            _notificationThreadSafeWrapperViewModelFactory = notificationThreadSafeWrapperViewModelFactory;
        }

        public INotificationViewModel Create(IPopupNotification notification)
        {
            if (_aggregatedTradingNotificationsFilter.CanAggregate(notification))
            {
                // Built with new rather than resolved from the container, so these arguments must
                // track the constructor's parameters.
                var aggregatedTradingNotificationViewModel = new AggregatedTradingNotificationViewModel(
                    _aggregatedTradingNotificationsFilter,
                    _aggregatedNotificationStateCalculator,
                    _popupNotificationService,
                    _notificationThreadSafeWrapperViewModelFactory);
                // The result of TryAdd is ignored. The same filter has just accepted this
                // notification, so the add succeeds.
                aggregatedTradingNotificationViewModel.TryAdd(notification);
                return aggregatedTradingNotificationViewModel;
            }

            // The filter refused this notification, so the queue's TryAdd accepts it. Because the
            // queue is new and empty, the notification becomes current immediately.
            var queueViewModel = new NotificationsQueueViewModel(
                _aggregatedTradingNotificationsFilter,
                _notificationThreadSafeWrapperViewModelFactory);
            queueViewModel.TryAdd(notification);
            return queueViewModel;
        }
    }
}
