using System.Collections.Generic;
using Common.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Network.Ping
{
    public class KnownServersListProvider : IKnownServersListProvider
    {
        /// <summary>
        /// Public DNS resolvers from separate providers, the list when the build configuration
        /// names no known servers; every such call returns this same array instance.
        /// </summary>
        private static readonly string[] _ipAddresses =
        {
            "8.8.8.8", // Google
            "1.1.1.1", // Cloudflare
            "9.9.9.9", // Quad9
            "8.26.56.26", // Comodo
            "208.67.222.222" // OpenDNS
        };

        private readonly IBuildConfiguration _buildConfiguration;

        public KnownServersListProvider(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public IReadOnlyCollection<string> GetList()
        {
            return _buildConfiguration.KnownServers ?? _ipAddresses;
        }
    }
}
