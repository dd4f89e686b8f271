/*
 * Popup shown while a request to email bank details runs. It picks its caption and description
 * text by its current state: in progress, success or error. A new instance is created per
 * dependency, and it is driven by the promise handed to the base class. The base starts it in
 * progress and later moves it to success or error from the promise's result.
 */
using System;
using Common.Domain.Connection.Promises;
using Common.Domain.PopupNotifications;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Notifications
{
    [Export(InstanceKind.PerDependency, typeof(ISendBankDetailsByEmailNotification))]
    public class SendBankDetailsByEmailPopupNotification : PromisePopupNotificationBase<PromiseResultWithResponse>, ISendBankDetailsByEmailNotification
    {
        public SendBankDetailsByEmailPopupNotification(IPopupNotificationService popupNotificationService, IPromise<PromiseResultWithResponse> action)
            : base(popupNotificationService, action)
        {
        }

        /// <summary>
        /// The caption follows the state the base class set. Any value outside the three cases
        /// throws, so a new PopupNotificationState value needs a case here.
        /// </summary>
        public override string Caption
        {
            get
            {
                switch (State)
                {
                    case PopupNotificationState.InProgress:
                        return MobileStrings.BankRequisiteEmailNotification_Caption_InProgress;
                    case PopupNotificationState.Success:
                        return MobileStrings.BankRequisiteEmailNotification_Caption_Success;
                    case PopupNotificationState.Error:
                        // Uses a generic error caption, while the other two states have their own
                        // texts.
                        return MobileStrings.Error_WithExclamationPoint;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Makes the same three-way choice as Caption and also throws for any other state. Unlike
        /// the caption, the error case here has its own text.
        /// </summary>
        public override string Description
        {
            get
            {
                switch (State)
                {
                    case PopupNotificationState.InProgress:
                        return MobileStrings.BankRequisiteEmailNotification_Description_InProgress;
                    case PopupNotificationState.Success:
                        return MobileStrings.BankRequisiteEmailNotification_Description_Success;
                    case PopupNotificationState.Error:
                        return MobileStrings.BankRequisiteEmailNotification_Description_Error;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
	}
}
