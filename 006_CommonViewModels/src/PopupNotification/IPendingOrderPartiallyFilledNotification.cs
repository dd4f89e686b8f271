using Common.Domain.PopupNotifications;

namespace Common.ViewModels.PopupNotification
{
    /// <summary>
    /// Popup telling that a pending order was partly filled.
    /// </summary>
    public interface IPendingOrderPartiallyFilledNotification : ISingleStatePopupNotification
    {
    }
}
