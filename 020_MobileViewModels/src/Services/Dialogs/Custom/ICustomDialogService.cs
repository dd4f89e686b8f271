/*
 * Shows dialogs for view models with awaitable results, and can dismiss every open dialog.
 */
namespace Mobile.ViewModels.Services.Dialogs.Custom
{
    public interface ICustomDialogService
    {
        IDialogWithResult<DialogResult<TResult>> ShowDialogAsync<TResult>(IDialogViewModel<TResult> viewModel);

        void DismissAllOpenedDialogs();
    }
}
