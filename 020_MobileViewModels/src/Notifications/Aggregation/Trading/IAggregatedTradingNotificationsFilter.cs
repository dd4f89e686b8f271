/*
 * Decides whether a popup notification can join a trading aggregate.
 */
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    public interface IAggregatedTradingNotificationsFilter
    {
        bool CanAggregate(IPopupNotification notification);
    }
}
