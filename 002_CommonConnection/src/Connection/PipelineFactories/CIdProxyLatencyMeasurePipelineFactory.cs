/*
 * Builds the connection pipeline variant with full logging. The proto mapper is made once per
 * factory and shared. Each Create call builds fresh outbound and inbound handler chains around one
 * shared EnqueueHandler, puts the caller's final handler last on the inbound side, builds the
 * pipeline, then creates its network channel and attaches it. Unlike the server variant, it logs
 * sent messages, wraps inbound proto decoding in a safe handler, and gives each pipeline a new
 * handshake generator.
 */
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Connection.Services;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Log;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Tasks;

namespace Common.Connection.Connection.PipelineFactories;

[Export(InstanceKind.Single, typeof(ICIdProxyLatencyMeasurePipelineFactory))]
public class CIdProxyLatencyMeasurePipelineFactory : ICIdProxyLatencyMeasurePipelineFactory
{
    private readonly INetworkChannelFactory _networkChannelFactory;
    private readonly IConnectionPipelineHandlerFactory _pipelineHandlerFactory;
    private readonly IProtoMessageMapper _protoMessageMapper;

    private readonly IFactory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler>
        _protoMessageToProtoHandlerFactory;

    private readonly IProtoObjectLogger _protoObjectLogger;

    private readonly IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler>
        _protoToProtoMessageHandlerFactory;

    private readonly IFactory<IReadLoopInboundHandler>
        _readLoopInboundOutboundHandlerFactory;

    private readonly IFactory<IProtoMessageToProtoHandler, ILogger, ISafeProtoMessageToProtoHandler>
        _safeProtoMessageToProtoHandlerFactory;
    private readonly ITaskSchedulersProvider _taskSchedulersProvider;

    public CIdProxyLatencyMeasurePipelineFactory(
        IFactory<IProtoMessageTypesProvider, IProtoMessageMapper> protoMessageMapperFactory,
        IProtoObjectLogger protoObjectLogger,
        ITaskSchedulersProvider taskSchedulersProvider,
        IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> protoToProtoMessageHandlerFactory,
        IFactory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler> protoMessageToProtoHandlerFactory,
        IFactory<IProtoMessageToProtoHandler, ILogger, ISafeProtoMessageToProtoHandler>
            safeProtoMessageToProtoHandlerFactory,
        INetworkChannelFactory networkChannelFactory,
        IConnectionPipelineHandlerFactory pipelineHandlerFactory,
        IProtoMessageTypesProvider protoMessageTypesProvider,
        IFactory<IReadLoopInboundHandler> readLoopInboundOutboundHandlerFactory)
    {
        // The mapper is created here, not injected, from the types provider. Every pipeline this
        // singleton creates then shares this one instance.
        _protoMessageMapper = protoMessageMapperFactory.Create(protoMessageTypesProvider);
        _protoObjectLogger = protoObjectLogger;
        _taskSchedulersProvider = taskSchedulersProvider;
        _protoToProtoMessageHandlerFactory = protoToProtoMessageHandlerFactory;
        _protoMessageToProtoHandlerFactory = protoMessageToProtoHandlerFactory;
        _safeProtoMessageToProtoHandlerFactory = safeProtoMessageToProtoHandlerFactory;
        _networkChannelFactory = networkChannelFactory;
        _pipelineHandlerFactory = pipelineHandlerFactory;
        _readLoopInboundOutboundHandlerFactory = readLoopInboundOutboundHandlerFactory;
    }

    #region IPipelineFactory Members

    /// <summary>
    /// No handler is reused between calls except what the injected factories return. Each pipeline
    /// gets its own log handler, its own enqueue handler and its own handshake generator.
    /// </summary>
    public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
    {
        var sentMessageLogHandler =
            new SentMessageLogHandler(_protoMessageMapper, loggerFactory, _protoObjectLogger);
        var protoToProtoMessageHandler =
            _protoToProtoMessageHandlerFactory.Create(_protoMessageMapper,
                loggerFactory.GetLogger<ProtoToProtoMessageHandler>());
        // This same instance is added to both the outbound and inbound chains below, so both
        // directions go through the thread pool scheduler it was given.
        var enqueueHandler = new EnqueueHandler(_taskSchedulersProvider.ThreadPool, loggerFactory.GetLogger<EnqueueHandler>());
        IBytesToProtoOrProtoMessageHandler bytesToProtoOrProtoMessageHandler =
            _pipelineHandlerFactory.CreateBytesToProtoOrProtoMessageHandler(loggerFactory);
        var protoMessageToBytesHandler = _pipelineHandlerFactory.CreateProtoMessageToBytesHandler();
        var readLoopInboundHandler = _readLoopInboundOutboundHandlerFactory.Create();

        IPipelineBuilder pipelineBuilder = PipelineBuilder.Create();
        // Outbound handlers are registered in this order: enqueue, sent-message logging, proto to
        // ProtoMessage, and ProtoMessage to bytes.
        pipelineBuilder
            .AddOutboundStreamHandler(enqueueHandler)
            .AddOutboundStreamHandler(sentMessageLogHandler)
            .AddOutboundStreamHandler(protoToProtoMessageHandler)
            .AddOutboundStreamHandler(protoMessageToBytesHandler);
        IProtoMessageToProtoHandler protoMessageToProtoHandler =
            _protoMessageToProtoHandlerFactory.Create(_protoMessageMapper,
                loggerFactory.GetLogger<ProtoMessageToProtoHandler>());
        // The inbound proto decoder is not added directly. It is wrapped by the safe handler, and
        // the wrapper takes its place in the chain.
        var safeProtoMessageToProtoHandler = _safeProtoMessageToProtoHandlerFactory.Create(protoMessageToProtoHandler,
            loggerFactory.GetLogger<SafeProtoMessageToProtoHandler>());
        // A new CIdUpgradeToProtobufHandshakeGenerator is made for every pipeline, unlike the
        // injected generator in the server variant.
        var upgradeToProtoBuffHandler =
            _pipelineHandlerFactory.CreateUpgradeToProtobufHandshakeHandler(new CIdUpgradeToProtobufHandshakeGenerator(), loggerFactory);
        // Inbound handlers are registered as enqueue, handshake, bytes decoding, safe proto
        // decoding and read loop. The caller-supplied finalHandler is always added last.
        pipelineBuilder
            .AddInboundStreamHandler(enqueueHandler)
            .AddInboundStreamHandler(upgradeToProtoBuffHandler)
            .AddInboundStreamHandler(bytesToProtoOrProtoMessageHandler)
            .AddInboundStreamHandler(safeProtoMessageToProtoHandler)
            .AddInboundStreamHandler(readLoopInboundHandler)
            .AddInboundStreamHandler(finalHandler);

        // The channel factory needs the built pipeline, and the pipeline needs the channel, so
        // building, creating the channel and calling SetNetworkChannel must happen in this order
        // before the pipeline is returned.
        IPipeline pipeline = pipelineBuilder.Build(loggerFactory.GetLogger<Pipeline>());
        INetworkChannel networkChannel = _networkChannelFactory.Create(pipeline, loggerFactory);
        pipeline.SetNetworkChannel(networkChannel);
        return pipeline;
    }

    #endregion
}
