/*
 * Requests a token from an external authentication provider asynchronously, without a cancellation
 * token.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
	public interface IExternalTokenProvider
	{
		Task<RequestExternalTokenResult> RequestToken();
	}
}
