/*
 * Produces the endpoints a trading connection tries, one at a time. Update rebuilds the sequence.
 * When IsBpaChosen is false, the sequence is just the current server, used as both host and
 * address. Otherwise it is the best-proxy sequence filtered by environment, each proxy on the
 * server web-socket port. GetNextEndpoint advances the stored enumerator and returns null when it
 * runs out, before any Update, or after Reset. Because this is a singleton, all callers share one
 * cursor.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Common.Infrastructure.Connection.Connections.BestProxy;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Connection.Connections.Server
{
    [Export(InstanceKind.Single, typeof(ITradingConnectionProxyProvider))]
    public class TradingConnectionProxyProvider : ITradingConnectionProxyProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TradingConnectionProxyProvider");
        
        /// <summary>
        /// Used in place of a missing sequence, so GetNextEndpoint simply gets false from MoveNext
        /// and returns null.
        /// </summary>
        private readonly IEnumerator<ConnectionEndPoint> _emptyEnumerator;
        private readonly IProxyListFilterService _filterService;
        private readonly IProxyListRepository _proxyListRepository;
        private readonly IServerParametersService _serverParametersService;

        private IEnumerator<ConnectionEndPoint> _endPointsEnumerator;

        public TradingConnectionProxyProvider(IProxyListRepository proxyListRepository,
            IServerParametersService serverParametersService, IProxyListFilterService filterService)
        {
            _proxyListRepository = proxyListRepository;
            _serverParametersService = serverParametersService;
            _filterService = filterService;
            _emptyEnumerator = Enumerable.Empty<ConnectionEndPoint>().GetEnumerator();
        }

        public void Update(string environment)
        {
            // The port is read once per Update and applies to every endpoint built in this call.
            var port = _serverParametersService.ServerWebSocketPort;
            if (!_serverParametersService.IsBpaChosen)
            {
                var chosenServer = _serverParametersService.CurrentServer;
                _endPointsEnumerator = new List<ConnectionEndPoint> { new ConnectionEndPoint(chosenServer, chosenServer, port) }.GetEnumerator();
                return;
            }
            
            // ToList runs the repository and the filter once per Update. An empty result is logged
            // but still becomes an empty enumerator.
            var proxies = _filterService.FilterByEnvironment(_proxyListRepository.CreateBestProxySequence(), environment).ToList();
            if (proxies.Count == 0)
            {
                _logger.Info($@"There are no proxies with required environment {environment}");
            }
            
            // Endpoints are created lazily as GetNextEndpoint advances through the list.
            _endPointsEnumerator = proxies
                .Select(info => new ConnectionEndPoint(info.HostName, info.IPAddress, port))
                .GetEnumerator();
        }

        public ConnectionEndPoint GetNextEndpoint()
        {
            var enumerator = _endPointsEnumerator ?? _emptyEnumerator;
            if (!enumerator.MoveNext())
                return null;

            return enumerator.Current;
        }

        public void Reset()
        {
            // After Reset, GetNextEndpoint returns null until the next Update.
            _endPointsEnumerator = null;
        }

        public void Dispose()
        {
            _emptyEnumerator.Dispose();
            _endPointsEnumerator?.Dispose();
        }
    }
}
