/*
 * Resolves the EnvironmentType for an environment name. It first searches the environment entries
 * of all known proxies, then falls back to the literal names "demo" and "live", and throws if
 * neither gives a result.
 */
using System;
using System.Linq;
using Common.Domain.Account;
using Common.Infrastructure.Connection.Connections.BestProxy;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Server.Repositories
{
    [Export(InstanceKind.Single, typeof(IEnvironmentTypeDetectionService))]
    public class EnvironmentTypeDetectionService : IEnvironmentTypeDetectionService
    {
        readonly IProxyListRepository _proxyListRepository;
        static readonly ILogger _logger = LoggerFactory.GetClassLogger("EnvironmentTypeDetectionService");

        public EnvironmentTypeDetectionService(IProxyListRepository proxyListRepository)
        {
            _proxyListRepository = proxyListRepository;
        }

        public EnvironmentType Detect(string environmentName)
        {
            // Proxies are searched in the repository's order, and the first entry whose name
            // matches exactly, with case-sensitive string equality, wins.
            var proxyEnvironmentEntry =
                _proxyListRepository.AllProxies.SelectMany(proxyInfo => proxyInfo.ProxyEnvironments)
                    .FirstOrDefault(e => e.EnvironmentName == environmentName);

            // A proxy entry takes precedence even for "demo" or "live". Without one, "demo" gives
            // Demo, "live" gives Live, and "Demo" or "staging" gives null.
            EnvironmentType? environmentType = proxyEnvironmentEntry?.EnvironmentType
                                               ?? (EnvironmentType?) (environmentName == "demo"
                                                   ? EnvironmentType.Demo
                                                   : environmentName == "live"
                                                       ? EnvironmentType.Live
                                                       : (EnvironmentType?) null);
            // An unknown name is rejected rather than mapped to a default environment type.
            if (!environmentType.HasValue)
            {
                throw new InvalidOperationException("Can't determine EnvironmentType by proxy list");
            }
            _logger.Info($"Detected environment type: {environmentType.Value}. Proxy list environment name: {environmentName}");
            return environmentType.Value;
        }
    }
}
