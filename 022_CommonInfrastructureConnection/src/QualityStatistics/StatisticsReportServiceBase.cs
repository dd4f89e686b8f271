/*
 * Sends a statistics report as a fire-and-forget HTTP GET. The URI provider turns the query string
 * into a full URL, the URL is logged, and the request runs on the thread pool.
 */
using System.Threading;
using System.Threading.Tasks;
using Common.Connection.Http;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Connection.QualityStatistics
{
    public class StatisticsReportServiceBase
    {
        private readonly IHttpGetRequestService _httpGetRequestService;
        private readonly IUriProvider _uriProvider;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        protected StatisticsReportServiceBase(IHttpGetRequestService httpGetRequestService, ITaskSchedulersProvider taskSchedulersProvider, IUriProvider uriProvider)
        {
            _httpGetRequestService = httpGetRequestService;
            _taskSchedulersProvider = taskSchedulersProvider;
            _uriProvider = uriProvider;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StatisticsReportServiceBase));

        /// <summary>
        /// Returns without waiting for the request. The caller sees no result and no failure.
        /// </summary>
        public void Send(string queryString)
        {
            var requestUrl = _uriProvider.GetUri(queryString);
            _logger.Info(requestUrl);
            SendRequest(requestUrl);
        }
        private void SendRequest(string uri)
        {
            // The continuation runs only when the request faults. It logs the exception and marks
            // every inner exception handled, so the failed task never surfaces as an unobserved
            // exception.
            _httpGetRequestService.Execute(uri, _taskSchedulersProvider.ThreadPool).ContinueWith(
                originalTask => {
                    _logger.Warn(originalTask.Exception, "Exception happened while sending statistics");
                    originalTask.Exception.Handle(exception => { return true; });
                },
                CancellationToken.None,
                TaskContinuationOptions.OnlyOnFaulted,
                _taskSchedulersProvider.ThreadPool);
        }
    }
}
