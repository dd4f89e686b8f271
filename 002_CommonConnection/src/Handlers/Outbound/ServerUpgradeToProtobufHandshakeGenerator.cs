/*
 * Supplies the handshake generator that sends its fixed server proxy protocol identifier.
 */
using Core.Container.Attributes;

namespace Common.Connection.Handlers.Outbound
{
    /// <summary>
    /// Registered as a single instance under both its own interface and
    /// IUpgradeToProtobufHandshakeGenerator, so it is the generator resolved through the general
    /// interface.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IServerUpgradeToProtobufHandshakeGenerator), typeof(IUpgradeToProtobufHandshakeGenerator))]
    public sealed class ServerUpgradeToProtobufHandshakeGenerator : UpgradeToProtobufHandshakeGenerator, IServerUpgradeToProtobufHandshakeGenerator
    {
        public ServerUpgradeToProtobufHandshakeGenerator() : base("cserver-proxy-v1")
        {
        }
    }
}
