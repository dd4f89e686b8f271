/*
 * Builds pipeline handlers from three services that are injected once and shared by every handler
 * it creates. Each handler built here is a new object with its own state, so one pipeline's
 * buffered bytes or logger never leak into another's. The caller supplies the LoggerFactory on
 * each call. The handshake handler also takes a generator, which fixes the Proxy-Protocol value it
 * sends.
 */
using Common.Connection.Connection.Network;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Serialization;
using Core.Connection.Protobuf.Server;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Handlers
{
    /// <summary>
    /// Registered as a single instance, but the handlers it returns are not shared: each Create
    /// call constructs a new one.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IConnectionPipelineHandlerFactory))]
    public sealed class ConnectionPipelineHandlerFactory : IConnectionPipelineHandlerFactory
    {
        public ConnectionPipelineHandlerFactory
        (
            IConnectionBufferFactory connectionBufferFactory,
            IProtoMessageSerializer protoMessageSerializer,
            IUpgradeToProtobufHandshakeSerializer upgradeToProtobufHandshakeSerializer
        )
        {
            _connectionBufferFactory = connectionBufferFactory;
            _protoMessageSerializer = protoMessageSerializer;
            _upgradeToProtobufHandshakeSerializer = upgradeToProtobufHandshakeSerializer;
        }

        /// <summary>
        /// The new handler asks the buffer factory for its own connection buffer in its
        /// constructor, so partial frames are kept per handler instance.
        /// </summary>
        public IBytesToProtoOrProtoMessageHandler CreateBytesToProtoOrProtoMessageHandler(LoggerFactory loggerFactory)
        {
            return new BytesToProtoOrProtoMessageHandler
            (
                _connectionBufferFactory,
                _protoMessageSerializer,
                loggerFactory.GetLogger<BytesToProtoOrProtoMessageHandler>()
            );
        }

        /// <summary>
        /// Needs no logger: this handler only serializes outbound proto messages and forwards them.
        /// </summary>
        public IProtoMessageToBytesHandler CreateProtoMessageToBytesHandler()
        {
            return new ProtoMessageToBytesHandler(_protoMessageSerializer);
        }

        /// <summary>
        /// The generator is a parameter rather than a field, so one factory can build handlers that
        /// send different Proxy-Protocol values.
        /// </summary>
        public IUpgradeToProtobufHandshakeHandler CreateUpgradeToProtobufHandshakeHandler
        (
            IUpgradeToProtobufHandshakeGenerator handshakeGenerator,
            LoggerFactory loggerFactory
        )
        {
            return new UpgradeToProtobufHandshakeHandler
            (
                handshakeGenerator,
                _upgradeToProtobufHandshakeSerializer,
                loggerFactory.GetLogger<UpgradeToProtobufHandshakeHandler>()
            );
        }

        private readonly IConnectionBufferFactory _connectionBufferFactory;
        private readonly IProtoMessageSerializer _protoMessageSerializer;
        private readonly IUpgradeToProtobufHandshakeSerializer _upgradeToProtobufHandshakeSerializer;
    }
}
