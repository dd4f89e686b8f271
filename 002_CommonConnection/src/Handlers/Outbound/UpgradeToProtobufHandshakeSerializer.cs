/*
 * Turns handshake text into the UTF-8 bytes that are written to the connection.
 */
using System.Text;
using Core.Container.Attributes;

namespace Common.Connection.Handlers.Outbound
{
    [Export(InstanceKind.Single, typeof(IUpgradeToProtobufHandshakeSerializer))]
    public sealed class UpgradeToProtobufHandshakeSerializer : IUpgradeToProtobufHandshakeSerializer
    {
        public byte[] Serialize(string message)
        {
            return Encoding.UTF8.GetBytes(message);
        }
    }
}
