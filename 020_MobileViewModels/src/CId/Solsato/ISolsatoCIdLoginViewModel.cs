/*
 * Login screen view model combining validation with the MvvmCross view model contract: editable
 * credentials and a keep-me-logged-in choice, commands for login, switching to sign-up and Google,
 * Facebook or Apple sign-in, flags enabling social and Apple sign-in, plus troubleshooting and
 * forgot-password commands.
 */
using Mobile.ViewModels.Commands;
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoCIdLoginViewModel : IViewModelWithValidation, IMvxViewModel
    {
        string EmailOrPellaro { get; set; }
        string Password { get; set; }
        /// <summary>
        /// Settable here and passed as the keepLoggedIn argument type that
        /// IThirdPartyAuthenticationService calls expect.
        /// </summary>
        bool IsKeepMeLoggedInSelected { get; set; }
        IMobileCommand LoginCommand { get; }
        IMobileCommand ShowHubCreateAccountViewCommand { get; }
        IMobileCommand LoginWithGoogleCommand { get; }
        IMobileCommand LoginWithFacebookCommand { get; }
        IMobileCommand LoginWithAppleCommand { get; }
        bool IsAppleAuthEnabled { get; }
        bool IsSocialAuthEnabled { get; }
        ITroubleshootingClickCommand TroubleshootingClickCommand { get; }

        /// <summary>
        /// The only asynchronous command here; the other commands are IMobileCommand or
        /// ITroubleshootingClickCommand.
        /// </summary>
        IAsyncMobileRelayCommand ForgotPasswordCommand { get; }
        int CurrentCulture { get; set; }
        void TrackOpenedEvent();
    }
}
