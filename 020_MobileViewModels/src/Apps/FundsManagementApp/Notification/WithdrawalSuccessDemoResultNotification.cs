/*
 * Success-state popup that reports a completed demo withdrawal, with a fixed caption and a
 * description naming the account's environment type.
 */
using Common.Domain.Account;
using Common.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    public sealed class WithdrawalSuccessDemoResultNotification: SingleStatePopupNotificationBase
    {
        public override string Caption { get; } = MobileStrings.WithdrawalSuccessful;

        public WithdrawalSuccessDemoResultNotification(IPopupNotificationService popupNotificationService, EnvironmentType? environmentType)
            : base(popupNotificationService, PopupNotificationState.Success)
        {
            // A null environmentType gives a null argument, which string.Format renders as an
            // empty string.
            Description = string.Format(MobileStrings.TheRequestedAmountHasBeenWithdrawnFromYour_0_Account, environmentType?.ToLocalizedString());
        }

        public override string Description { get; }
    }
}
