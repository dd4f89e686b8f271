/*
 * Creates an HttpClient on Android's native handler that decompresses gzip and deflate responses
 * automatically. The passed service can adjust the handler's certificate validation before the
 * client is built.
 */
using System.Net;
using System.Net.Http;
using Core.Container;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Services;
using Xamarin.Android.Net;

namespace Mobile.Droid.miriNex.Services.Network
{
    public class DroidHttpClientFactory : IHttpClientFactory
    {
        public HttpClient Create(IIgnoreCertificateValidationService ignoreCertificateValidationService)
        {
            var androidClientHandler = new AndroidClientHandler { AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip };
            ignoreCertificateValidationService.IgnoreCertificateValidation(androidClientHandler);

            return new HttpClient(androidClientHandler);
        }
    }
}
