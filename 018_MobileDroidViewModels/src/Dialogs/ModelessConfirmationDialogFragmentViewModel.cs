/*
 * Modeless variant of the shared confirmation dialog that also treats a touch outside the dialog
 * as an answer. The caller's task is therefore completed even when no button is pressed.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public sealed class ModelessConfirmationDialogFragmentViewModel : ConfirmationDialogFragmentViewModelBase,
        IModelessConfirmationDialogFragmentViewModel
    {
        public override string AnalyticScreenId { get; } = "ModelessConfirmationDialog";

        public ModelessConfirmationDialogFragmentViewModel(
            TaskCompletionSource<DialogButton> taskCompletionSource,
            string title,
            string content,
            string okButton,
            string cancelButton,
            INavigationService navigationService) : base(taskCompletionSource, title, content, okButton, cancelButton,
            navigationService)
        {
            // A touch outside counts as the most dismissive visible button: Cancel if it is shown,
            // otherwise Ok, and Neutral when neither is shown.
            TouchedOutsideCommand = new MobileRelayCommand(() =>
            {
                // For example, text for Ok with an empty cancel text gives Positive, and both
                // texts empty gives Neutral. Because Complete acts only once, a touch after a
                // button press changes nothing.
                var dialogButton = IsCancelButtonVisible
                    ? DialogButton.Negative
                    : IsOkButtonVisible
                        ? DialogButton.Positive
                        : DialogButton.Neutral;
                Complete(dialogButton);
            });
        }

        public IMobileCommand TouchedOutsideCommand { get; }

        /// <summary>
        /// Releases the base's Ok and Cancel commands first, then the extra outside-touch command
        /// created here.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            TouchedOutsideCommand.Dispose();
        }
    }
}
