using System.Collections.Generic;

namespace Mobile.Infrastructure.Network.Ping
{
    public class KnownServersListProvider : IKnownServersListProvider
    {
        /// <summary>
        /// Public DNS resolvers from separate providers; every call returns this same array
        /// instance.
        /// </summary>
        private static readonly string[] _ipAddresses =
        {
            "8.8.8.8", // Google
            "1.1.1.1", // Cloudflare
            "9.9.9.9", // Quad9
            "8.26.56.26", // Comodo
            "208.67.222.222" // OpenDNS
        };

        public IReadOnlyCollection<string> GetList()
        {
            return _ipAddresses;
        }
    }
}
