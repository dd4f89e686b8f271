/*
 * Chooses whether the authentication page opens on login or on sign-up.
 */
namespace Mobile.ViewModels.CId.Solsato
{
    public class SolsatoAuthenticationViewModelParameters
    {
        public bool IsLoginViewShouldBeOpened { get; set; }
    }
}
