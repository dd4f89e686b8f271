/*
 * Three asynchronous sign-ins through Facebook, Google and Apple, each taking a keep-logged-in
 * flag and yielding a CIdAuthenticationResult.
 */
using System.Threading.Tasks;
using Common.Domain.Connection;

namespace Mobile.ViewModels.CId
{
    public interface IThirdPartyAuthenticationService
    {
        Task<CIdAuthenticationResult> LoginWithFacebookAsync(bool keepLoggedIn);
        Task<CIdAuthenticationResult> LoginWithGoogleAccountAsync(bool keepLoggedIn);
        Task<CIdAuthenticationResult> LoginWithAppleAccountAsync(bool keepLoggedIn);
    }
}
