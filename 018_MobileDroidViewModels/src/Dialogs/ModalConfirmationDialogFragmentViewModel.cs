/*
 * Modal variant of the shared confirmation dialog that adds only its analytic screen id, so the
 * base Ok and Cancel commands are its only ways to finish and complete the caller's task.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public sealed class ModalConfirmationDialogFragmentViewModel : ConfirmationDialogFragmentViewModelBase,
        IModalConfirmationDialogFragmentViewModel
    {
        public override string AnalyticScreenId { get; } = "ModalConfirmationDialog";

        public ModalConfirmationDialogFragmentViewModel(
            TaskCompletionSource<DialogButton> taskCompletionSource,
            string title,
            string content,
            string okButton,
            string cancelButton,
            INavigationService navigationService)
            : base(taskCompletionSource, title, content, okButton, cancelButton, navigationService)
        {
        }
    }
}
