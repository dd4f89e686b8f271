/*
 * Creates three connection handlers: one converting bytes to proto objects or messages, one
 * converting proto messages to bytes, and a protobuf upgrade handshake handler.
 */
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.Outbound;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Handlers
{
    public interface IConnectionPipelineHandlerFactory
    {
        IBytesToProtoOrProtoMessageHandler CreateBytesToProtoOrProtoMessageHandler(LoggerFactory loggerFactory);
        IProtoMessageToBytesHandler CreateProtoMessageToBytesHandler();
        /// <summary>
        /// The handshake handler needs a generator for the handshake text plus a logger factory.
        /// </summary>
        IUpgradeToProtobufHandshakeHandler CreateUpgradeToProtobufHandshakeHandler(
            IUpgradeToProtobufHandshakeGenerator handshakeGenerator, LoggerFactory loggerFactory);
    }
}
