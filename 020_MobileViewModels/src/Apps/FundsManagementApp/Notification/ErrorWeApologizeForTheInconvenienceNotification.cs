/*
 * Error-state popup with a fixed caption and a generic apology text; it takes no details of the
 * failure, so the same message is shown for any failed demo operation.
 */
using Common.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    public sealed class ErrorWeApologizeForTheInconvenienceNotification: SingleStatePopupNotificationBase
    {
        public override string Caption { get; } = MobileStrings.Error;

        public override string Description { get; } = MobileStrings.WeApologizeForTheInconveniencePleaseTryAgainLaterIfTheProblemPersistsPleaseContactSupport;

        public ErrorWeApologizeForTheInconvenienceNotification(IPopupNotificationService popupNotificationService)
            : base(popupNotificationService, PopupNotificationState.Error)
        {
        }
    }
}
