/*
 * Reduces an array of popup notification states to one combined state.
 */
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.Aggregation
{
    public interface IAggregatedNotificationStateCalculator
    {
        PopupNotificationState Calculate(PopupNotificationState[] states);
    }
}
