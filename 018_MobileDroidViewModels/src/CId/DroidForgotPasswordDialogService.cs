/*
 * Opens the forgot-password dialog by pushing its view model with the given email as the
 * parameter. It returns an already completed task, so callers do not wait for the dialog to close.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.CId
{
    public class DroidForgotPasswordDialogService : IForgotPasswordDialogService
    {
        private readonly INavigationService _navigationService;

        public DroidForgotPasswordDialogService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public Task ResetPasswordAsync(string email)
        {
            _navigationService.Push(typeof(ForgotPasswordDialogFragmentViewModel),
                new ForgotPasswordDialogFragmentViewModelParameters { Email = email });
            // The task completes as soon as the push is issued, not when the user finishes the
            // reset flow.
            return Task.CompletedTask;
        }
    }
}
