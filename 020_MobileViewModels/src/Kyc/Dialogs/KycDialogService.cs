/*
 * Shows the three KYC outcome dialogs. A validated or submitted profile gets a localized message
 * box with an OK button through the general dialog service. A rejected profile is handed to the
 * dedicated rejection dialog service. Each call passes PublicCancellationToken.None and returns
 * the dialog's task for the caller to await.
 */
namespace Mobile.ViewModels.Kyc.Dialogs
{
    using System.Threading.Tasks;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Cancellation;
    using LocalizedStrings;
    using Services.Dialogs;

    [Export(InstanceKind.Single, typeof(IKycDialogService))]
    public class KycDialogService : IKycDialogService
    {
        private readonly IDialogService _dialogService;
        private readonly IProfileRejectedDialogService _profileRejectedDialogService;

        public KycDialogService(
            IDialogService dialogService,
            IProfileRejectedDialogService profileRejectedDialogService)
        {
            _dialogService = dialogService;
            _profileRejectedDialogService = profileRejectedDialogService;
        }

        /// <inheritdoc />
        public Task ShowProfileValidatedDialogAsync()
        {
            return _dialogService.ShowMessageBoxAsync(
                MobileStrings.FluidOnboardingRibbon_AccountActivated,
                MobileStrings.FluidOnboardingRibbon_ActivateDescription,
                MobileStrings.OK,
                PublicCancellationToken.None);
        }

        /// <inheritdoc />
        public Task ShowProfileRejectedDialogAsync()
        {
            return _profileRejectedDialogService.ShowWeAreNotAllowedToActivateYourAccountDialog(
                PublicCancellationToken.None);
        }

        /// <inheritdoc />
        public Task ShowProfileSubmittedDialogAsync()
        {
            return _dialogService.ShowMessageBoxAsync(
                MobileStrings.FluidOnboardingRibbon_FormSubmitted,
                MobileStrings.FluidOnboardingRibbon_SubmitDescription,
                MobileStrings.OK,
                PublicCancellationToken.None);
        }
    }
}
