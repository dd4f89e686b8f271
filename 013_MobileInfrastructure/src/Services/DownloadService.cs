/*
 * Downloads a resource over HTTP and returns its body as bytes or as text, or null when anything
 * goes wrong. Both public methods pass a content reader to DownloadDataAsync. DownloadDataAsync
 * performs a GET through a lazily created HttpClient and reads the body only for status codes
 * below 400. It catches and logs every exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Network;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IDownloadService))]
    public class DownloadService : IDownloadService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DownloadService");

        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IIgnoreCertificateValidationService _ignoreCertificateValidationService;
        private HttpClient _httpClient;

        public DownloadService(
            IIgnoreCertificateValidationService ignoreCertificateValidationService,
            IHttpClientFactory httpClientFactory)
        {
            _ignoreCertificateValidationService = ignoreCertificateValidationService;
            _httpClientFactory = httpClientFactory;
        }

        /// <summary>
        /// Created on first use and then reused for every download made by this singleton.
        /// </summary>
        private HttpClient HttpClient => _httpClient ??= new HttpClient();

        public Task<byte[]> DownloadAsByteArrayAsync(string uri,
            IPublicCancellationToken cancellationToken)
        {
            return DownloadDataAsync(uri, cancellationToken, secureData => secureData.ReadAsByteArrayAsync());
        }

        public Task<string> DownloadAsStringAsync(string uri,
            IPublicCancellationToken cancellationToken)
        {
            return DownloadDataAsync(uri, cancellationToken, secureData => secureData.ReadAsStringAsync());
        }

        private async Task<T> DownloadDataAsync<T>(string uri,
            IPublicCancellationToken cancellationToken,
            Func<HttpContent, Task<T>> contentReader)
            where T : class
        {
            // Stays null unless the body is read, so both error statuses and exceptions give null.
            var downloadData = default(T);

            try
            {
                HttpResponseMessage response = await GetWithIgnoreCertificateValidationAsync(uri, cancellationToken);
                // For example, 200 reads the body, while 404 or 500 skip it and return null
                // without logging anything.
                if (response.StatusCode < System.Net.HttpStatusCode.BadRequest)
                {
                    downloadData = await contentReader(response.Content);
                }
            }
            catch (Exception ex)
            {
                // Cancellation through the token also arrives here as an exception, so a cancelled
                // download is logged and returns null instead of throwing.
                LogException(uri, ex);
            }

            return downloadData;
        }

        private static void LogException(string uri, Exception ex)
        {
            _logger.Info($"Cannot download from {uri}. Error: {ex}");
        }

        private async Task<HttpResponseMessage> GetWithIgnoreCertificateValidationAsync(string uri, IPublicCancellationToken cancellationToken)
        {
            // The public token is converted to its System.Threading token so HttpClient can abort
            // the request.
            return await HttpClient.GetAsync(uri, cancellationToken.SystemThreadingToken);
        }
    }
}
