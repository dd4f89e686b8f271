/*
 * Supplies caption and description for a popup that tracks a promise while required data is
 * fetched. The promise and the notification service go to the base class, and both texts are
 * chosen from the current State on each read. Information, Partial and InProgress all read as in
 * progress, while Success and Error get their own texts. Any other state value throws
 * ArgumentOutOfRangeException.
 */
using System;
using Common.Domain.Promises;
using Common.Domain.PopupNotifications;
using Common.ViewModels.Notifications;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.PopupNotifications
{
    internal sealed class GettingRequiredDataPopupNotification : PromisePopupNotificationBase<PromiseResult>
        , IGettingRequiredDataPopupNotification
    {
        public GettingRequiredDataPopupNotification(
            IPopupNotificationService popupNotificationService
            , IPromise<PromiseResult> promise)
            : base(popupNotificationService, promise)
        {
        }

        public override string Caption
        {
            get
            {
                switch (State)
                {
                    case PopupNotificationState.Information:
                    case PopupNotificationState.Partial:
                    case PopupNotificationState.InProgress:
                        // The three-dot suffix is appended to the localized in-progress text here;
                        // it does not come from the string table.
                        return MobileStrings.InProgress + "...";
                    case PopupNotificationState.Success:
                        return MobileStrings.Success;
                    case PopupNotificationState.Error:
                        return MobileStrings.Error;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public override string Description
        {
            get
            {
                switch (State)
                {
                    case PopupNotificationState.Information:
                    case PopupNotificationState.Partial:
                    case PopupNotificationState.InProgress:
                        return MobileStrings.GettingRequiredDataPopupNotification_ProcessingRequestPleaseWait;
                    case PopupNotificationState.Error:
                        return MobileStrings.GettingRequiredDataPopupNotification_RequestRejectedPleaseTryAgain;
                    case PopupNotificationState.Success:
                        return MobileStrings.GettingRequiredDataPopupNotification_RequestCompleted;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
