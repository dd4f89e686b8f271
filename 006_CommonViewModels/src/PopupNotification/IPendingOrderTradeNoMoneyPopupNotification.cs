using Common.Domain.PopupNotifications;

namespace Common.ViewModels.PopupNotification
{
    /// <summary>
    /// Popup telling that a pending order was refused for lack of money.
    /// </summary>
    public interface IPendingOrderTradeNoMoneyPopupNotification : ISingleStatePopupNotification
    {
    }
}
