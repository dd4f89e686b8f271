/*
 * Each call to Create builds a new pipeline for one connection. An outbound message passes through
 * four handlers and leaves as bytes. Inbound bytes pass through eight handlers: the shared enqueue
 * handler, the handshake, parsing, guarded conversion to objects, logging, the read loop and
 * main-thread dispatch, and then the caller's final handler. The mapper and the injected services
 * are shared by every pipeline this single instance builds. Per-pipeline handlers come from
 * factories so they get that connection's loggers. The pipeline is built first and only then given
 * its network channel, because the channel factory takes the finished pipeline.
 */
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Log;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;

namespace Common.Connection.Connection.PipelineFactories;

/// <summary>
/// Builds the pipeline of the connection to the CId hub: the latency pipeline of the hub, with
/// received messages logged and handed to the final handler on the main thread, where the hub
/// connection works.
/// </summary>
[Export(InstanceKind.Single, typeof(ICIdPipelineFactory))]
public class CIdPipelineFactory : ICIdPipelineFactory
{
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly INetworkChannelFactory _networkChannelFactory;
    private readonly IConnectionPipelineHandlerFactory _pipelineHandlerFactory;
    /// <summary>
    /// Built once in the constructor from the message types provider. Every handler of every
    /// pipeline made here shares it.
    /// </summary>
    private readonly IProtoMessageMapper _protoMessageMapper;
    /// <summary>
    /// These are factories rather than handlers, so each Create call gets new handler instances
    /// whose loggers come from that call's loggerFactory.
    /// </summary>
    private readonly IFactory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler> _protoMessageToProtoHandlerFactory;
    private readonly IProtoObjectLogger _protoObjectLogger;
    private readonly IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> _protoToProtoMessageHandlerFactory;
    private readonly IFactory<IReadLoopInboundHandler> _readLoopInboundHandlerFactory;
    private readonly IFactory<IProtoMessageToProtoHandler, ILogger, ISafeProtoMessageToProtoHandler> _safeProtoMessageToProtoHandlerFactory;
    private readonly ITaskSchedulersProvider _taskSchedulersProvider;

    public CIdPipelineFactory(
        IFactory<IProtoMessageTypesProvider, IProtoMessageMapper> protoMessageMapperFactory,
        IMainThreadDispatcher mainThreadDispatcher,
        IProtoObjectLogger protoObjectLogger,
        ITaskSchedulersProvider taskSchedulersProvider,
        IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> protoToProtoMessageHandlerFactory,
        IFactory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler> protoMessageToProtoHandlerFactory,
        IFactory<IProtoMessageToProtoHandler, ILogger, ISafeProtoMessageToProtoHandler> safeProtoMessageToProtoHandlerFactory,
        INetworkChannelFactory networkChannelFactory,
        IConnectionPipelineHandlerFactory pipelineHandlerFactory,
        IProtoMessageTypesProvider protoMessageTypesProvider,
        IFactory<IReadLoopInboundHandler> readLoopInboundHandlerFactory)
    {
        // The mapper is derived here and never injected directly; the types provider is used only
        // for this and is not kept.
        _protoMessageMapper = protoMessageMapperFactory.Create(protoMessageTypesProvider);
        _mainThreadDispatcher = mainThreadDispatcher;
        _protoObjectLogger = protoObjectLogger;
        _taskSchedulersProvider = taskSchedulersProvider;
        _protoToProtoMessageHandlerFactory = protoToProtoMessageHandlerFactory;
        _protoMessageToProtoHandlerFactory = protoMessageToProtoHandlerFactory;
        _safeProtoMessageToProtoHandlerFactory = safeProtoMessageToProtoHandlerFactory;
        _networkChannelFactory = networkChannelFactory;
        _pipelineHandlerFactory = pipelineHandlerFactory;
        _readLoopInboundHandlerFactory = readLoopInboundHandlerFactory;
    }

    /// <summary>
    /// loggerFactory names the loggers of every handler in this pipeline. finalHandler is the last
    /// inbound handler and is the only one the caller supplies.
    /// </summary>
    public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
    {
        // This one instance is placed first in both the outbound and the inbound chain, and it is
        // given the thread-pool scheduler.
        var enqueueHandler = new EnqueueHandler(_taskSchedulersProvider.ThreadPool, loggerFactory.GetLogger<EnqueueHandler>());
        var sentMessageLogHandler = new SentMessageLogHandler(_protoMessageMapper, loggerFactory, _protoObjectLogger);
        var protoToProtoMessageHandler = _protoToProtoMessageHandlerFactory.Create(_protoMessageMapper,
            loggerFactory.GetLogger<ProtoToProtoMessageHandler>());
        var protoMessageToBytesHandler = _pipelineHandlerFactory.CreateProtoMessageToBytesHandler();

        IPipelineBuilder pipelineBuilder = PipelineBuilder.Create();
        // Order matters: a sent object is logged while it is still an object, then converted to a
        // proto message, then serialized to bytes last.
        pipelineBuilder
            .AddOutboundStreamHandler(enqueueHandler)
            .AddOutboundStreamHandler(sentMessageLogHandler)
            .AddOutboundStreamHandler(protoToProtoMessageHandler)
            .AddOutboundStreamHandler(protoMessageToBytesHandler);

        // Only the guarded wrapper below is added to the chain; this plain handler is reached only
        // through it.
        var protoMessageToProtoHandler = _protoMessageToProtoHandlerFactory.Create(_protoMessageMapper,
            loggerFactory.GetLogger<ProtoMessageToProtoHandler>());
        var safeProtoMessageToProtoHandler = _safeProtoMessageToProtoHandlerFactory.Create(protoMessageToProtoHandler,
            loggerFactory.GetLogger<SafeProtoMessageToProtoHandler>());
        // A new handshake generator is made for each pipeline and handed to the handler factory
        // together with this connection's loggers.
        var upgradeToProtobufHandshakeHandler = _pipelineHandlerFactory.CreateUpgradeToProtobufHandshakeHandler(
            new CIdUpgradeToProtobufHandshakeGenerator(), loggerFactory);
        // The handshake must see the connection before any byte is parsed; the main thread is
        // reached only after the read loop has asked for the next chunk.
        pipelineBuilder
            .AddInboundStreamHandler(enqueueHandler)
            .AddInboundStreamHandler(upgradeToProtobufHandshakeHandler)
            .AddInboundStreamHandler(_pipelineHandlerFactory.CreateBytesToProtoOrProtoMessageHandler(loggerFactory))
            .AddInboundStreamHandler(safeProtoMessageToProtoHandler)
            .AddInboundStreamHandler(new ReceivedMessageLogHandler(loggerFactory, _protoObjectLogger))
            .AddInboundStreamHandler(_readLoopInboundHandlerFactory.Create())
            .AddInboundStreamHandler(new DispatchToMainThreadHandler(_mainThreadDispatcher))
            .AddInboundStreamHandler(finalHandler);

        // Build copies the handler lists, so the builder is not used after this.
        IPipeline pipeline = pipelineBuilder.Build(loggerFactory.GetLogger<Pipeline>());
        // This must follow Build, because the channel factory needs the pipeline it will feed. The
        // pipeline is returned already attached to its channel.
        pipeline.SetNetworkChannel(_networkChannelFactory.Create(pipeline, loggerFactory));
        return pipeline;
    }
}
