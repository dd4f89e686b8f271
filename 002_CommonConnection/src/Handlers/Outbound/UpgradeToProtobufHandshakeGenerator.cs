/*
 * Builds the plain-text request that asks the peer to switch the connection to protobuf, naming
 * the proxy protocol fixed at construction.
 */
using System.Text;

namespace Common.Connection.Handlers.Outbound
{
    public class UpgradeToProtobufHandshakeGenerator : IUpgradeToProtobufHandshakeGenerator
    {
        public UpgradeToProtobufHandshakeGenerator(string proxyProtocol)
        {
            _proxyProtocol = proxyProtocol;
        }

        /// <summary>
        /// Produces a request line for the uri, an Upgrade header and a Proxy-Protocol header, each
        /// ending in a bare newline, followed by an empty line that closes the header block.
        /// </summary>
        public string GenerateHandshake(string uri)
        {
            var sb = new StringBuilder();
            sb.Append("GET " + uri + " HTTP/1.1\n");
            sb.Append("Upgrade: protobuf\n");
            sb.Append("Proxy-Protocol: " + _proxyProtocol + "\n");
            sb.Append("\n");
            return sb.ToString();
        }

        private readonly string _proxyProtocol;
    }
}
