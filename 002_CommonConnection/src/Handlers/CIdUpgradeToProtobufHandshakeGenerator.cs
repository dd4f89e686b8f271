/*
 * Makes the upgrade handshake generator write the fixed protocol identifier passed to the base
 * constructor in its Proxy-Protocol header.
 */
using Common.Connection.Handlers.Outbound;

namespace Common.Connection.Handlers
{
    public sealed class CIdUpgradeToProtobufHandshakeGenerator : UpgradeToProtobufHandshakeGenerator, ICIdUpgradeToProtobufHandshakeGenerator
    {
        public CIdUpgradeToProtobufHandshakeGenerator() : base("uproxy-v1")
        {
        }
    }
}
