/*
 * A single-state popup whose caption and description are plain strings fixed at construction.
 * Unlike the order popups, nothing is recomputed when the text is read.
 */
using Common.Domain.PopupNotifications;

namespace Common.ViewModels.PopupNotifications
{
    public class SimpleSingleStatePopupNotification : SingleStatePopupNotificationBase
    {
        public SimpleSingleStatePopupNotification(IPopupNotificationService popupNotificationService
            , PopupNotificationState popupNotificationState
            , string caption
            , string description) : base(popupNotificationService, popupNotificationState)
        {
            Description = description;
            Caption = caption;
        }

        public override string Caption { get; }

        public override string Description { get; }
    }
}
