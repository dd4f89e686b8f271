using System.Net.Http;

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
