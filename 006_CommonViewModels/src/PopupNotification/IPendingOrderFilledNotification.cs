using Common.Domain.PopupNotifications;

namespace Common.ViewModels.PopupNotification
{
    /// <summary>
    /// Popup telling that a pending order was filled.
    /// </summary>
    public interface IPendingOrderFilledNotification : ISingleStatePopupNotification
    {
    }
}
