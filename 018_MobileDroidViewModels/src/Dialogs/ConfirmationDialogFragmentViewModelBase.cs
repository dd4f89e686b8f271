/*
 * Shared base for confirmation dialogs with an Ok and a Cancel button. It holds the texts and
 * exposes one command per button. The first press closes the dialog and completes the caller's
 * task with Positive or Negative. Subclasses supply the analytic screen id and may add commands of
 * their own that also finish through Complete.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public abstract class ConfirmationDialogFragmentViewModelBase : TabOrScreenViewModel,
        IConfirmationDialogFragmentViewModelBase
    {
        private readonly INavigationService _navigationService;
        private readonly TaskCompletionSource<DialogButton> _taskCompletionSource;
        /// <summary>
        /// Set by the first Complete. Any later call, from any command, returns early, so the
        /// dialog is closed once and the task source gets exactly one result.
        /// </summary>
        private bool _isCompleted;

        public abstract string AnalyticScreenId { get; }

        protected ConfirmationDialogFragmentViewModelBase(
            TaskCompletionSource<DialogButton> taskCompletionSource,
            string title,
            string content,
            string okButton,
            string cancelButton,
            INavigationService navigationService)
        {
            Title = title;
            Content = content;
            OkButtonText = okButton;
            CancelButtonText = cancelButton;
            _taskCompletionSource = taskCompletionSource;
            _navigationService = navigationService;

            OkCommand = new MobileRelayCommand(() => Complete(DialogButton.Positive));
            CancelCommand = new MobileRelayCommand(() => Complete(DialogButton.Negative));
        }

        public string Title { get; }
        public string Content { get; }
        public string OkButtonText { get; }
        public string CancelButtonText { get; }

        /// <summary>
        /// Visibility depends only on HasChars of the text. A caller passing an empty cancel text
        /// gets a dialog with Ok alone.
        /// </summary>
        public bool IsOkButtonVisible => OkButtonText.HasChars();
        public bool IsCancelButtonVisible => CancelButtonText.HasChars();
        public IMobileCommand OkCommand { get; }
        public IMobileCommand CancelCommand { get; }

        protected void Complete(DialogButton dialogButton)
        {
            if (_isCompleted)
            {
                return;
            }

            _isCompleted = true;
            // Closing happens before the result is set, so continuations of the awaited task run
            // after the close request.
            _navigationService.Close(this);
            _taskCompletionSource.SetResult(dialogButton);
        }

        /// <summary>
        /// Virtual so subclasses that add commands can release them as well as the two made here.
        /// </summary>
        public virtual void Dispose()
        {
            OkCommand.Dispose();
            CancelCommand.Dispose();
        }
    }
}
