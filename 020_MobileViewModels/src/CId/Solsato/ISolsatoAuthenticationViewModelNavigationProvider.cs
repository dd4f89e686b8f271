/*
 * Two parameterless navigation calls: one to the login view, one to sign-up.
 */
namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoAuthenticationViewModelNavigationProvider
    {
        void NavigateToLoginView();
        void NavigateToSignUp();
    }
}
