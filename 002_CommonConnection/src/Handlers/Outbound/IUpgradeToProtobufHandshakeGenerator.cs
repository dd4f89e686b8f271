/*
 * Produces a handshake string for the given URI when upgrading to protobuf.
 */
namespace Common.Connection.Handlers.Outbound
{
    public interface IUpgradeToProtobufHandshakeGenerator
    {
        string GenerateHandshake(string uri);
    }
}
