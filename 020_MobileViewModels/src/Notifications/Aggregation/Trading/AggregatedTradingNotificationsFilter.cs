/*
 * Decides which notifications are grouped into an aggregated trading entry. A trade command
 * notification qualifies only when its command creates, cancels or modifies an order or affects
 * position volume. Otherwise it is refused without reaching the pending-order check below.
 * Notifications about pending orders filled, fully or partially, also qualify. The class is
 * exported as one shared instance.
 */
using Common.Domain.PopupNotifications;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Delete;
using Common.ViewModels.PopupNotification;
using Common.ViewModels.PopupNotifications;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    [Export(InstanceKind.Single, typeof(IAggregatedTradingNotificationsFilter))]
    public class AggregatedTradingNotificationsFilter : IAggregatedTradingNotificationsFilter
    {
        public bool CanAggregate(IPopupNotification notification)
        {
            if (notification is ITradeCommandNotification tradeCommandNotification)
            {
                var command = tradeCommandNotification.Command;
                return command is ICreateOrderCommand ||
                       command is ICancelOrderCommand ||
                       command is IModifyOrderCommand ||
                       command is IAffectingPositionVolumeCommand;
            }

            // This is reached only for notifications that are not trade command notifications.
            return notification is IPendingOrderFilledNotification ||
                   notification is IPendingOrderPartiallyFilledNotification;
        }
    }
}
