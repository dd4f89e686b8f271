/*
 * Shows and hides the create-first-account dialog on Android. ShowDialog starts a singular async
 * operation, built in the constructor around ShowDialogInternal. That method waits for the dialog
 * postpone service to finish, then pushes the dialog view model unless the operation was cancelled
 * in the meantime. HideDialog cancels any pending show and closes the dialog only if its view
 * model is currently on top. Dispose releases the operation.
 */
using System.Threading.Tasks;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.CId
{
    public class DroidCreateFirstAccountInExternalBrowserDialogService : ICreateFirstAccountInExternalBrowserDialogService
    {
        private readonly INavigationService _navigationService;
        private readonly ITopViewModelService _topViewModelService;
        private readonly IDialogPostponeService _dialogPostponeService;
        private readonly ISingularAsyncOperation _showDialogAsyncOperation;

        public DroidCreateFirstAccountInExternalBrowserDialogService(
            INavigationService navigationService,
            ITopViewModelService topViewModelService,
            IDialogPostponeService dialogPostponeService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _navigationService = navigationService;
            _topViewModelService = topViewModelService;
            _dialogPostponeService = dialogPostponeService;
            // The operation wraps ShowDialogInternal and supplies the cancellation token that
            // HideDialog's Cancel call sets.
            _showDialogAsyncOperation = singularAsyncOperationFactory.Create(ShowDialogInternal);
        }

        public void ShowDialog()
        {
            _showDialogAsyncOperation.Start();
        }

        public void HideDialog()
        {
            // A show that is still waiting on the postpone service is cancelled first, so it
            // cannot push the dialog after it has been hidden.
            _showDialogAsyncOperation.Cancel();
            // Nothing is closed unless the dialog's view model is the top one, so hiding while
            // another screen is on top leaves navigation untouched.
            if (_topViewModelService.ViewModelInstance is ICreateFirstAccountInExternalBrowserDialogFragmentViewModel topViewModel)
            {
                _navigationService.Close(topViewModel);
            }
        }

        private async Task ShowDialogInternal(IPublicCancellationToken cancellationToken)
        {
            // The push is held back until postponed dialogs are finished, which may take an
            // arbitrary time.
            await _dialogPostponeService.PostponeFinished();

            // Cancellation is checked after the wait, because HideDialog may have run while this
            // method was awaiting.
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            _navigationService.Push(typeof(CreateFirstAccountInExternalBrowserDialogFragmentViewModel), null);
        }

        public void Dispose()
        {
            _showDialogAsyncOperation.Dispose();
        }
    }
}
