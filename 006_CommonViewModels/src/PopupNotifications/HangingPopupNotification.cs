using Common.Domain.PopupNotifications;

namespace Common.ViewModels.PopupNotifications
{
    /// <summary>
    /// Fixed-state popup with fixed texts that stays shown until Close is called.
    /// </summary>
    public class HangingPopupNotification : SimpleSingleStatePopupNotification, IHangingPopupNotification
    {
        public HangingPopupNotification(IPopupNotificationService popupNotificationService
            , PopupNotificationState popupNotificationState
            , string caption
            , string description) : base(popupNotificationService, popupNotificationState, caption, description)
        {
        }

        public void Close()
        {
            InvokeClosed(true);
        }
    }
}
