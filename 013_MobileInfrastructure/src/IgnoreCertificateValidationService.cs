/*
 * Sets a server certificate callback on the given HttpClientHandler that returns true for every
 * certificate, chain and policy error, so that handler accepts any server certificate it is shown.
 */
namespace Mobile.Infrastructure
{
	using System.Net.Http;
	using Core.Container.Attributes;
	using Mobile.Infrastructure.Services;

	[Export(InstanceKind.Single, typeof(IIgnoreCertificateValidationService))]
	public class IgnoreCertificateValidationService : IIgnoreCertificateValidationService
	{
		public void IgnoreCertificateValidation(HttpClientHandler clientHandler)
		{
			clientHandler.ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => true;
		}
	}
}
