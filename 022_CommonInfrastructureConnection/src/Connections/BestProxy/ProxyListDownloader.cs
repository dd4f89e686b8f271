/*
 * Downloads the proxy list as JSON from the configured build URL, logs the raw reply and turns it
 * into a proxy configuration through the injected parser. GetProxyListAsync starts the HTTP GET on
 * the thread-pool scheduler and chains a continuation on the same scheduler that reads the body
 * and hands it to the parser.
 */
using System.Threading.Tasks;
using Common.Connection.Http;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Connection.Diagnostic;
using Common.Infrastructure.Connection.Connections.BestProxy.Json;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Connection.Connections.BestProxy
{
    /// <summary>
    /// Registered per dependency, so each resolve gets a new instance; it keeps no state beyond its
    /// injected services.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IProxyListDownloader))]
    public class ProxyListDownloader : IProxyListDownloader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger($"ProxyListDownloader");
        
        private readonly IHttpGetRequestService _httpGetRequestService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IProxyCloudConfigurationParser _proxyCloudConfigurationParser;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public ProxyListDownloader(IHttpGetRequestService httpGetRequestService,
            IProxyCloudConfigurationParser proxyCloudConfigurationParser,
            IBuildConfiguration buildConfiguration, ITaskSchedulersProvider taskSchedulersProvider)
        {
            _httpGetRequestService = httpGetRequestService;
            _proxyCloudConfigurationParser = proxyCloudConfigurationParser;
            _buildConfiguration = buildConfiguration;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        public Task<ProxyConfigurationWithFixInfo> GetProxyListAsync()
        {
            return _httpGetRequestService.Execute(_buildConfiguration.ProxyListUrl, _taskSchedulersProvider.ThreadPool)
                .ContinueWith(task =>
                {
                    // The continuation runs however the GET ends; if it faulted or was canceled,
                    // reading Result throws, so the returned task faults instead of parsing
                    // anything.
                    string receivedJsonResult = task.Result;
                    // The whole response body goes into an Info log entry.
                    string logText = "Received proxy list response: \n" + receivedJsonResult + ".";
                    _logger.Info(logText);
                    return _proxyCloudConfigurationParser.Parse(receivedJsonResult);
                }, _taskSchedulersProvider.ThreadPool);
        }
    }
}
