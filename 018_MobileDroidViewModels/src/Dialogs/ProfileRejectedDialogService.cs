/*
 * Shows the modal notice that an account cannot be activated, with the contact email from GUI
 * settings placed into the localized message. The settings section is awaited before it is read.
 * The dialog service then shows the confirmation, and the returned task finishes when the dialog
 * service's task does.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.GuiSettings.Model;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using MvvmCross.Platform;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public class ProfileRejectedDialogService : IProfileRejectedDialogService
    {
        private readonly Common.Domain.GuiSettings.IGuiSettings<ContactInformation> _contactInformationSettingsSection;
        private readonly IDialogService _dialogService;

        public ProfileRejectedDialogService(IDialogService dialogService,
            Common.Domain.GuiSettings.IGuiSettings<ContactInformation> contactInformationSettingsSection)
        {
            _dialogService = dialogService;
            _contactInformationSettingsSection = contactInformationSettingsSection;
        }

        public async Task ShowWeAreNotAllowedToActivateYourAccountDialog(IPublicCancellationToken publicCancellationToken)
        {
            // The section is read only after ReadyAsync finishes, so the email comes from settings
            // that have been loaded.
            await _contactInformationSettingsSection.ReadyAsync(publicCancellationToken);
            var contactEmail = _contactInformationSettingsSection.Section.ContactEmail;

            // The empty string is passed where the cancel text belongs. In the confirmation view
            // model base, a button with no text is hidden, which leaves OK as the only button.
            await _dialogService.ShowModalConfirmationAsync(
                MobileStrings.FluidOnboardingRibbon_AccountRejected,
                string.Format(
                    MobileStrings
                        .WeAreNotAllowedToActivateYourAccountDueToStrictRegulationGuidelinesIfYouBelieveThereWasAMistakePleaseContactUsAt_0,
                    contactEmail),
                MobileStrings.OK,
                string.Empty,
                publicCancellationToken);
        }
    }
}
