using Common.Connection.Handlers.Outbound;

namespace Common.Connection.Handlers
{
    /// <summary>
    /// The handshake generator for connections to the CId hub proxies.
    /// </summary>
    public interface ICIdUpgradeToProtobufHandshakeGenerator : IUpgradeToProtobufHandshakeGenerator
    {
    }
}
