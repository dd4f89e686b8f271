namespace Common.Connection.Handlers.Outbound
{
    /// <summary>
    /// The handshake generator for connections to the trading server proxies.
    /// </summary>
    public interface IServerUpgradeToProtobufHandshakeGenerator : IUpgradeToProtobufHandshakeGenerator
    {
    }
}
