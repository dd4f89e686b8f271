/*
 * Success-state popup that reports a completed demo deposit, with a fixed caption and a
 * description naming the account's environment type.
 */
using Common.Domain.Account;
using Common.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    public sealed class DepositSuccessDemoResultNotification: SingleStatePopupNotificationBase
    {
        public override string Caption { get; } = MobileStrings.DepositSuccessful;

        public DepositSuccessDemoResultNotification(IPopupNotificationService popupNotificationService, EnvironmentType? environmentType)
            : base(popupNotificationService, PopupNotificationState.Success)
        {
            // If environmentType is null, the null-conditional yields null and string.Format
            // inserts an empty string, so the description is still built.
            Description = string.Format(MobileStrings.TheRequestedAmountHasBeenDepositedToYour_0_Account, environmentType?.ToLocalizedString());
        }

        public override string Description { get; }
    }
}
