/*
 * Shows and hides the dialog for creating a first account in an external browser.
 */
namespace Mobile.ViewModels.Dialogs
{
    public interface ICreateFirstAccountInExternalBrowserDialogService
    {
        void ShowDialog();

        void HideDialog();
    }
}
