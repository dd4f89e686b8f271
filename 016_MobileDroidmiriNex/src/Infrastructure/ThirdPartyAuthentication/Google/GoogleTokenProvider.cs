using System.Threading.Tasks;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    /// <summary>
    /// Each request starts its own receiver, which shows Google's sign-in screen, and ends with
    /// the token or the error that screen gives back.
    /// </summary>
    public class GoogleTokenProvider : IGoogleTokenProvider
    {
        private readonly IGoogleTokenReceiverFactory _googleTokenReceiverFactory;

        public GoogleTokenProvider(IGoogleTokenReceiverFactory googleTokenReceiverFactory)
        {
            _googleTokenReceiverFactory = googleTokenReceiverFactory;
        }

        public async Task<RequestExternalTokenResult> RequestToken()
        {
            await using (var receiver = _googleTokenReceiverFactory.Create())
            {
                return await receiver.Task;
            }
        }
    }
}
