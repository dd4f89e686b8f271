using Common.Domain.PopupNotifications;

namespace Common.ViewModels.PopupNotifications
{
    /// <summary>
    /// Fixed-state popup with fixed texts that stays shown until Close is called.
    /// </summary>
    public class HangingPopupNotification : SingleStatePopupNotificationBase, IHangingPopupNotification
    {
        public HangingPopupNotification(IPopupNotificationService popupNotificationService
            , PopupNotificationState popupNotificationState
            , string caption
            , string description) : base(popupNotificationService, popupNotificationState)
        {
            Caption = caption;
            Description = description;
        }

        public override string Caption { get; }

        public override string Description { get; }

        public void Close()
        {
            InvokeClosed(true);
        }
    }
}
