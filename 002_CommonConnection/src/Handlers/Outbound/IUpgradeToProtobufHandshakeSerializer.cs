/*
 * Converts a handshake message string into a byte array.
 */
namespace Common.Connection.Handlers.Outbound
{
    public interface IUpgradeToProtobufHandshakeSerializer
    {
        byte[] Serialize(string message);
    }
}
