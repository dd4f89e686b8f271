using System;
using System.Threading.Tasks;
using Mobile.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
	/// <summary>
	/// One Google sign-in: started when created, Task ends with the token or the error, and
	/// disposing it stops listening for the sign-in result.
	/// </summary>
	public interface IGoogleTokenReceiver : IAsyncDisposable, IDisposable
	{
		Task<RequestExternalTokenResult> Task { get; }
	}
}
