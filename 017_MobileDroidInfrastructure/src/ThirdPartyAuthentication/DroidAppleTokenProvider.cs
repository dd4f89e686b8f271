using System.Threading.Tasks;
using Common.Domain.Connection;
using Mobile.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication
{
	/// <summary>
	/// Android has no Sign in with Apple: every request fails with that error and reaches no
	/// server.
	/// </summary>
	public class DroidAppleTokenProvider : IAppleTokenProvider
	{
		public const string NotAvailableErrorCode = "Sign in with Apple is not available on Android";

		public Task<RequestExternalTokenResult> RequestToken()
		{
			return Task.FromResult(new RequestExternalTokenResult(false, null, new Error(NotAvailableErrorCode)));
		}
	}
}
