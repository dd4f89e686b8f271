using Common.Domain.PopupNotifications;

namespace Common.ViewModels.PopupNotification
{
    /// <summary>
    /// Popup telling that a pending order was refused because short trading is not allowed.
    /// </summary>
    public interface IPendingOrderShortTradingNotAllowedNotification : ISingleStatePopupNotification
    {
    }
}
