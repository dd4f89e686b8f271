/*
 * Sends the protobuf upgrade handshake as soon as a connection is reported. When a
 * ConnectedMessage arrives inbound, the handler builds an https uri from the remote host and port
 * and has the generator produce the text. The serializer turns the text into bytes, which are sent
 * outbound as a SendBytesMessage. Every inbound message, including the ConnectedMessage, is then
 * forwarded inbound.
 */
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Connection.Services;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Connection.Handlers.Outbound
{
    internal sealed class UpgradeToProtobufHandshakeHandler : IUpgradeToProtobufHandshakeHandler
    {
        public UpgradeToProtobufHandshakeHandler(IUpgradeToProtobufHandshakeGenerator upgradeToProtobufHandshakeGenerator,
                                                 IUpgradeToProtobufHandshakeSerializer upgradeToProtobufHandshakeSerializer,
                                                 ILogger logger)
        {
            _upgradeToProtobufHandshakeGenerator = upgradeToProtobufHandshakeGenerator;
            _upgradeToProtobufHandshakeSerializer = upgradeToProtobufHandshakeSerializer;
            _logger = logger;
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            var connectedMessage = message as ConnectedMessage;
            if (connectedMessage != null)
            {
                var uri = string.Format("https://{0}:{1}/", connectedMessage.RemoteEndPoint.Host, connectedMessage.RemoteEndPoint.Port);
                _logger.Info($"Generating handshake for url: {uri}");
                var handshake = _upgradeToProtobufHandshakeGenerator.GenerateHandshake(uri);
                var serializedHandshake = _upgradeToProtobufHandshakeSerializer.Serialize(handshake);

                _logger.Info($"Sending upgrade to protobuf handshake:\n{handshake}");
                // The handshake is sent outbound before the ConnectedMessage continues inbound, so
                // later handlers see the connection only after the handshake has been passed on.
                context.SendOutboundStream(new SendBytesMessage(new PlainBuffer(serializedHandshake)));
            }
            context.SendInboundStream(message);
        }

        private readonly ILogger _logger;
        private readonly IUpgradeToProtobufHandshakeGenerator _upgradeToProtobufHandshakeGenerator;
        private readonly IUpgradeToProtobufHandshakeSerializer _upgradeToProtobufHandshakeSerializer;
    }
}
