/*
 * Shows at most one KYC status dialog, after the trading account info and the KYC settings are
 * ready. A Rejected profile gets a rejection dialog. A Submitted profile gets an under-review
 * confirmation when deposits are disabled for submitted profiles, except on demo accounts.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Extensions;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.Enums;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Kyc
{
    public static class ShowAccountRejectedConfirmationInternalBehavior
    {
        public static async Task ShowNotificationIfNeeded(IKycProfileRepository kycProfileRepository,
            IProfileRejectedDialogService profileRejectedDialogService, IKycSettingsProvider kycSettingsProvider,
            ITradingAccountInfoRepository tradingAccountInfoRepository, IDialogService dialogService,
            IPublicCancellationToken publicCancellationToken)
        {
            // Both reads below depend on these sources being loaded; the profile repository's
            // KycProfile is read without waiting.
            await tradingAccountInfoRepository.ReadyAsync(publicCancellationToken);
            await kycSettingsProvider.ReadyAsync(publicCancellationToken);

            // Rejected is checked first, so a rejected profile never gets the under-review notice.
            if (kycProfileRepository.KycProfile.Status == Status.Rejected)
            {
                await profileRejectedDialogService.ShowWeAreNotAllowedToActivateYourAccountDialog(
                    publicCancellationToken);
            }
            else if (kycSettingsProvider.Settings.KycPerCountrySettingsSection
                         .IsDepositWhenStatusSubmittedEnabled == false &&
                     kycProfileRepository.KycProfile.Status == Status.Submitted)
            {
                // Demo accounts skip the under-review notice entirely.
                if (tradingAccountInfoRepository.TradingAccountInfo.Type == EnvironmentType.Demo)
                {
                    return;
                }

                await dialogService.ShowModalConfirmationAsync(MobileStrings.UnderReview,
                    MobileStrings
                        .YourAccountVerificationRequestIsBeingProcessed_WeWillNotifyYouOfItsStatusViaEmailAsSoonAsPossible,
                    MobileStrings.OK, string.Empty, publicCancellationToken);
            }
        }
    }
}
