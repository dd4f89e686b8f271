/*
 * Assembles the network pipeline for the hub connection. Each call creates a set of handlers,
 * registers them in a fixed order on an outbound and an inbound stream, builds the pipeline and
 * links it to a new network channel. The handler factories and the message mapper come from the
 * container and are shared by every pipeline this single instance creates. Inbound traffic ends in
 * the caller's final handler, which is registered right after the main-thread dispatch handler.
 * The returned pipeline already has its channel set.
 */
using Common.Connection;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Log;
using Common.Infrastructure.Server.UProxy.Handlers;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Server.UProxy
{
    [Export(InstanceKind.Single, typeof(IUProxyHubV1PipelineFactory))]
    public class UProxyHubV1PipelineFactory : IUProxyHubV1PipelineFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        private readonly INetworkChannelFactory _networkChannelFactory;

        private readonly IConnectionPipelineHandlerFactory _pipelineHandlerFactory;

        private readonly IFactory<IReadLoopInboundHandler> _readLoopInboundOutboundHandlerFactory;

        private readonly IProtoMessageMapper _protoMessageMapper;

        private readonly
            IFactory<IProtoMessageMapper, Core.Framework.Extension.Application.Instrumentation.Log.ILogger,
                IProtoMessageToProtoHandler> _protoMessageToProtoHandlerFactory;

        private readonly IProtoObjectLogger _protoObjectLogger;

        private readonly
            IFactory<IProtoMessageMapper, Core.Framework.Extension.Application.Instrumentation.Log.ILogger,
                IProtoToProtoMessageHandler> _protoToProtoMessageHandlerFactory;

        private readonly
            IFactory<IProtoMessageToProtoHandler, Core.Framework.Extension.Application.Instrumentation.Log.ILogger,
                ISafeProtoMessageToProtoHandler> _safeProtoMessageToProtoHandlerFactory;

        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public UProxyHubV1PipelineFactory(IFactory<IProtoMessageTypesProvider, IProtoMessageMapper> protoMessageMapperFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IProtoObjectLogger protoObjectLogger,
            ITaskSchedulersProvider taskSchedulersProvider,
            IFactory<IProtoMessageMapper, Core.Framework.Extension.Application.Instrumentation.Log.ILogger,
                IProtoToProtoMessageHandler> protoToProtoMessageHandlerFactory,
            IFactory<IProtoMessageMapper, Core.Framework.Extension.Application.Instrumentation.Log.ILogger,
                IProtoMessageToProtoHandler> protoMessageToProtoHandlerFactory,
            IFactory<IProtoMessageToProtoHandler, Core.Framework.Extension.Application.Instrumentation.Log.ILogger,
                ISafeProtoMessageToProtoHandler> safeProtoMessageToProtoHandlerFactory,
            INetworkChannelFactory networkChannelFactory,
            IConnectionPipelineHandlerFactory pipelineHandlerFactory,
            IProtoMessageTypesProvider protoMessageTypesProvider,
            IFactory<IReadLoopInboundHandler> readLoopInboundOutboundHandlerFactory
        )
        {
            // The mapper is created once here from the message types provider. It is reused by the
            // logging and conversion handlers of every pipeline.
            _protoMessageMapper = protoMessageMapperFactory.Create(protoMessageTypesProvider);
            _mainThreadDispatcher = mainThreadDispatcher;
            _protoObjectLogger = protoObjectLogger;
            _taskSchedulersProvider = taskSchedulersProvider;
            _protoToProtoMessageHandlerFactory = protoToProtoMessageHandlerFactory;
            _protoMessageToProtoHandlerFactory = protoMessageToProtoHandlerFactory;
            _safeProtoMessageToProtoHandlerFactory = safeProtoMessageToProtoHandlerFactory;
            _networkChannelFactory = networkChannelFactory;
            _pipelineHandlerFactory = pipelineHandlerFactory;
            _readLoopInboundOutboundHandlerFactory = readLoopInboundOutboundHandlerFactory;
        }

        /// <summary>
        /// Handlers are requested anew on each call, and their loggers come from the caller's
        /// logger factory.
        /// </summary>
        public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
        {
            var headHandler = new SentMessageLogHandler(_protoMessageMapper, loggerFactory, _protoObjectLogger);
            // The handshake handler gets a new hub-specific generator, which supplies the protocol
            // name to the base generator.
            var upgradeToProtobufHandshakeHandler = _pipelineHandlerFactory.CreateUpgradeToProtobufHandshakeHandler(
                new UProxyHubV1UpgradeToProtobufHandshakeGenerator(), loggerFactory);

            var protoMessageToProtoHandler = _protoMessageToProtoHandlerFactory.Create(_protoMessageMapper,
                loggerFactory.GetLogger<ProtoMessageToProtoHandler>());
            var protoToProtoMessageHandler =
                _protoToProtoMessageHandlerFactory.Create(_protoMessageMapper,
                    loggerFactory.GetLogger<ProtoToProtoMessageHandler>());
            var enqueueHandler = new EnqueueHandler(_taskSchedulersProvider.ThreadPool,
                loggerFactory.GetLogger<EnqueueHandler>());
            var bytesToProtoOrProtoMessageHandler =
                _pipelineHandlerFactory.CreateBytesToProtoOrProtoMessageHandler(loggerFactory);
            var dispatchToMainThreadHandler =
                new DispatchToMainThreadHandler(_mainThreadDispatcher);
            // The safe handler wraps the converter created above, so that converter must exist
            // first. The converter is not itself added to the pipeline.
            var safeProtoMessageToProtoHandler = _safeProtoMessageToProtoHandlerFactory.Create(protoMessageToProtoHandler,
                loggerFactory.GetLogger<SafeProtoMessageToProtoHandler>());
            var protoMessageToBytesHandler = _pipelineHandlerFactory.CreateProtoMessageToBytesHandler();
            var readLoopInboundOutboundHandler = _readLoopInboundOutboundHandlerFactory.Create();
            var tailHandler =
                new ReceivedMessageLogHandler(loggerFactory, _protoObjectLogger);
            IPipelineBuilder builder = PipelineBuilder.Create();
            // The builder keeps handlers in the order of these calls: enqueue, sent-message log,
            // proto conversion, then bytes. Reordering them changes what each handler receives
            // from the one before it.
            builder
                .AddOutboundStreamHandler(enqueueHandler)
                .AddOutboundStreamHandler(headHandler)
                .AddOutboundStreamHandler(protoToProtoMessageHandler)
                .AddOutboundStreamHandler(protoMessageToBytesHandler);
            // The same enqueue handler instance is registered on both streams. Inbound, the
            // handshake comes before byte decoding, followed by conversion, logging and the read
            // loop, with main-thread dispatch just before the caller's final handler.
            builder.AddInboundStreamHandler(enqueueHandler)
                .AddInboundStreamHandler(upgradeToProtobufHandshakeHandler)
                .AddInboundStreamHandler(bytesToProtoOrProtoMessageHandler)
                .AddInboundStreamHandler(safeProtoMessageToProtoHandler)
                .AddInboundStreamHandler(tailHandler)
                .AddInboundStreamHandler(readLoopInboundOutboundHandler)
                .AddInboundStreamHandler(dispatchToMainThreadHandler)
                .AddInboundStreamHandler(finalHandler);
            // The pipeline is built before the channel because the channel factory takes the
            // pipeline. SetNetworkChannel then completes the two-way link before the pipeline is
            // returned.
            var pipeline = builder.Build(loggerFactory.GetLogger<Pipeline>());
            INetworkChannel networkChannel = _networkChannelFactory.Create(pipeline, loggerFactory);
            pipeline.SetNetworkChannel(networkChannel);
            return pipeline;
        }
    }
}
