/*
 * Sign-up screen view model combining validation with the MvvmCross view model contract: editable
 * credentials and phone number, a default phone code, commands for sign-up, switching to login and
 * Google, Facebook or Apple sign-in, flags that enable social and Apple sign-in, and a language
 * control.
 */
using Mobile.ViewModels.Commands;
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoCIdCreateAccountViewModel : IViewModelWithValidation, IMvxViewModel
    {
        string EmailOrCTraderId { get; set; }
        string Password { get; set; }
        string DefaultPhoneCode { get; }
        string PhoneNumber { get; set; }
        IMobileCommand ShowHubLogInViewCommand { get; }
        IMobileCommand SignUpCommand { get; }
        IMobileCommand LoginWithGoogleCommand { get; }
        IMobileCommand LoginWithFacebookCommand { get; }
        IMobileCommand LoginWithAppleCommand { get; }
        bool IsAppleAuthEnabled { get; }
        bool IsSocialAuthEnabled { get; }
        ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }
        /// <summary>
        /// An int, unlike the string SelectedCultureName on the language control view model.
        /// </summary>
        int CurrentCulture { get; set; }
        /// <summary>
        /// An explicit call, so the opened event is tracked only when a caller invokes it.
        /// </summary>
        void TrackOpenedEvent();
    }
}
