/*
 * Gives the triggered stop loss popup a distinct type with single-state behavior.
 */
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.Notifications
{
    public interface IEquityStopLossTriggeredNotification : ISingleStatePopupNotification
    {
    }
}
