/*
 * Passes the fixed protocol name for the hub handshake to the base generator; it holds no state.
 */
using Common.Connection.Handlers.Outbound;

namespace Common.Infrastructure.Server.UProxy.Handlers
{
    internal sealed class UProxyHubV1UpgradeToProtobufHandshakeGenerator : UpgradeToProtobufHandshakeGenerator
    {
        public UProxyHubV1UpgradeToProtobufHandshakeGenerator() : base("uproxy-hub-v1")
        {
        }
    }
}
