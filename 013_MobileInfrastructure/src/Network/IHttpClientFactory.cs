using System.Net.Http;
using Mobile.Infrastructure.Services;

namespace Mobile.Infrastructure.Network
{
	/// <summary>
	/// Creates the platform's HTTP client.
	/// </summary>
	public interface IHttpClientFactory
	{
		HttpClient Create(IIgnoreCertificateValidationService ignoreCertificateValidationService);
	}
}
