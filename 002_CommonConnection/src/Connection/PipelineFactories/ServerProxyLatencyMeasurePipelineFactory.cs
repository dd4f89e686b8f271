/*
 * Builds the lean connection pipeline variant. It uses an injected proto mapper and handshake
 * generator shared by all pipelines, passes a null logger to the proto handlers and to the
 * pipeline itself, and adds neither a sent-message log handler nor a safe wrapper around inbound
 * proto decoding. Otherwise the chain order and the channel wiring match the full variant.
 */
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Connection.Services;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Handlers.Outbound;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Tasks;

namespace Common.Connection.Connection.PipelineFactories;

[Export(InstanceKind.Single, typeof(IServerProxyLatencyMeasurePipelineFactory))]
public sealed class ServerProxyLatencyMeasurePipelineFactory : IServerProxyLatencyMeasurePipelineFactory
{
    private readonly INetworkChannelFactory _networkChannelFactory;

    private readonly IConnectionPipelineHandlerFactory _pipelineHandlerFactory;
        
    /// <summary>
    /// Injected once and passed to every pipeline's handshake handler, so all pipelines from this
    /// factory share one generator.
    /// </summary>
    private readonly IServerUpgradeToProtobufHandshakeGenerator _protobufHandshakeGenerator;
    /// <summary>
    /// Injected rather than built from a types provider. This singleton hands the same mapper to
    /// every pipeline.
    /// </summary>
    private readonly IProtoMessageMapper _protoMessageMapper;

    private readonly IFactory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler>
        _protoMessageToProtoHandlerFactory;

    private readonly IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler>
        _protoToProtoMessageHandlerFactory;

    private readonly IFactory<IReadLoopInboundHandler>
        _readLoopInboundOutboundHandlerFactory;

    private readonly ITaskSchedulersProvider _taskSchedulersProvider;

    public ServerProxyLatencyMeasurePipelineFactory(
        IProtoMessageMapper protoMessageMapper,
        ITaskSchedulersProvider taskSchedulersProvider,
        IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> protoToProtoMessageHandlerFactory,
        IFactory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler> protoMessageToProtoHandlerFactory,
        INetworkChannelFactory networkChannelFactory,
        IConnectionPipelineHandlerFactory pipelineHandlerFactory,
        IServerUpgradeToProtobufHandshakeGenerator protobufHandshakeGenerator,
        IFactory<IReadLoopInboundHandler> readLoopInboundOutboundHandlerFactory)
    {
        _protoMessageMapper = protoMessageMapper;
        _taskSchedulersProvider = taskSchedulersProvider;
        _protoToProtoMessageHandlerFactory = protoToProtoMessageHandlerFactory;
        _protoMessageToProtoHandlerFactory = protoMessageToProtoHandlerFactory;
        _networkChannelFactory = networkChannelFactory;
        _pipelineHandlerFactory = pipelineHandlerFactory;
        _protobufHandshakeGenerator = protobufHandshakeGenerator;
        _readLoopInboundOutboundHandlerFactory = readLoopInboundOutboundHandlerFactory;
    }

    #region IPipelineFactory Members

    public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
    {
        // Both proto handlers and the pipeline itself get this null logger. Only the enqueue
        // handler and the handlers built by the pipeline handler factory receive the logger
        // factory's real output.
        var nullLogger = loggerFactory.GetNullLogger();
        var protoToProtoMessageHandler =
            _protoToProtoMessageHandlerFactory.Create(_protoMessageMapper, nullLogger);
        // This one instance sits in both chains below, so both directions run through the thread
        // pool scheduler.
        var enqueueHandler = new EnqueueHandler(_taskSchedulersProvider.ThreadPool, loggerFactory.GetLogger<EnqueueHandler>());
        IBytesToProtoOrProtoMessageHandler bytesToProtoOrProtoMessageHandler =
            _pipelineHandlerFactory.CreateBytesToProtoOrProtoMessageHandler(loggerFactory);
        var protoMessageToBytesHandler = _pipelineHandlerFactory.CreateProtoMessageToBytesHandler();
        var readLoopInboundHandler = _readLoopInboundOutboundHandlerFactory.Create();

        IPipelineBuilder pipelineBuilder = PipelineBuilder.Create();
        // Outbound order is enqueue, proto to ProtoMessage, then ProtoMessage to bytes. There is
        // no logging step between enqueue and encoding.
        pipelineBuilder
            .AddOutboundStreamHandler(enqueueHandler)
            .AddOutboundStreamHandler(protoToProtoMessageHandler)
            .AddOutboundStreamHandler(protoMessageToBytesHandler);
        // This decoder goes into the inbound chain unwrapped, so it has no safe handler around it.
        IProtoMessageToProtoHandler protoMessageToProtoHandler =
            _protoMessageToProtoHandlerFactory.Create(_protoMessageMapper, nullLogger);
        var upgradeToProtoBuffHandler = _pipelineHandlerFactory.CreateUpgradeToProtobufHandshakeHandler(_protobufHandshakeGenerator, loggerFactory);
        // Inbound order is enqueue, handshake, bytes decoding, proto decoding and read loop, with
        // the caller's finalHandler always last.
        pipelineBuilder
            .AddInboundStreamHandler(enqueueHandler)
            .AddInboundStreamHandler(upgradeToProtoBuffHandler)
            .AddInboundStreamHandler(bytesToProtoOrProtoMessageHandler)
            .AddInboundStreamHandler(protoMessageToProtoHandler)
            .AddInboundStreamHandler(readLoopInboundHandler)
            .AddInboundStreamHandler(finalHandler);

        // The pipeline must be built before the channel factory can bind a channel to it, and
        // SetNetworkChannel completes the two-way link before the pipeline is returned.
        IPipeline pipeline = pipelineBuilder.Build(nullLogger);
        INetworkChannel networkChannel = _networkChannelFactory.Create(pipeline, loggerFactory);
        pipeline.SetNetworkChannel(networkChannel);
        return pipeline;
    }
    #endregion
}
