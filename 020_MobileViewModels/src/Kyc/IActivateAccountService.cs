/*
 * Routes to account activation or to the submitted dialog.
 */
namespace Mobile.ViewModels.Kyc
{
    public interface IActivateAccountService
    {
        void ShowSubmittedDialogOrNavigate();

        bool TryNavigateToActivateAccountIfNeed();
    }
}
