/*
 * Assembles a fresh pipeline and network channel for the trading connection on each Create call.
 * Outbound messages pass through queuing, ping tracking, logging, message mapping and byte
 * encoding. Inbound data passes through queuing, the protobuf upgrade handshake, decoding,
 * mapping, logging, ping handling, authentication-message generation, the read loop, main-thread
 * dispatch and finally the caller's handler. Injected factories and services are shared across
 * calls; handlers built inside Create belong to the returned pipeline alone.
 */
using Common.Infrastructure.Connection.Handlers.Inbound;
using Core.Connection.Protobuf.CId;
using Core.Connection.Protobuf.Server;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Container.Lifetime;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Time;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.PipelineFactories;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.Inbound.BytesToProto;
using Common.Connection.Handlers.InboundAndOutbound.PingHandlers;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Handlers.Outbound.ProtoToBytes;
using Common.Connection.Log;
using Common.Container.Helpers.Attributes;
using Core.Framework.Extension.Tasks;
using Core.Container;
using Common.Connection;

namespace Common.Infrastructure.Connection.PipelineFactories
{
	[Export(InstanceKind.Single, typeof(ITradingPipelineFactory))]
	public class TradingPipelineFactory : ITradingPipelineFactory
	{
		private readonly INetworkChannelFactory _networkChannelFactory;
		private readonly IConnectionPipelineHandlerFactory _pipelineHandlerFactory;
		private readonly IProtoObjectLogger _protoObjectLogger;
		private readonly IStopwatchFactory _stopwatchFactory;
		private readonly IServerUpgradeToProtobufHandshakeGenerator _protobufHandshakeGenerator;
		/// <summary>
		/// Builds ping responses for the PingHandler created in each pipeline.
		/// </summary>
		private readonly ITradingPingResponseFactory _tradingPingResponseFactory;
		private readonly IProtoMessageMapper _protoMessageMapper;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly ITaskSchedulersProvider _taskSchedulersProvider;
		private readonly IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> _protoToProtoMessageHandlerFactory;
		private readonly IFactory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler> _protoMessageToProtoHandlerFactory;
		private readonly IFactory<LoggerFactory, ISentMessageLogHandler> _logHandlerFactory;
		/// <summary>
		/// Supplies the read-loop handler placed on the inbound side only, despite the field's
		/// name.
		/// </summary>
		private readonly IFactory<IReadLoopInboundHandler> _readLoopInboundOutboundHandlerFactory;

		public TradingPipelineFactory(
			IProtoMessageMapper protoMessageMapper,
			IMainThreadDispatcher mainThreadDispatcher,
			IProtoObjectLogger protoObjectLogger,
			ITaskSchedulersProvider taskSchedulersProvider,
			IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> protoToProtoMessageHandlerFactory,
			IFactory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler> protoMessageToProtoHandlerFactory,
			IFactory<LoggerFactory, ISentMessageLogHandler> logHandlerFactory,
			INetworkChannelFactory networkChannelFactory,
			IStopwatchFactory stopwatchFactory,
			IConnectionPipelineHandlerFactory pipelineHandlerFactory,
			ITradingPingResponseFactory tradingPingResponseFactory,
			IServerUpgradeToProtobufHandshakeGenerator protobufHandshakeGenerator,
			IFactory<IReadLoopInboundHandler> readLoopInboundOutboundHandlerFactory
			)
		{
			_tradingPingResponseFactory = tradingPingResponseFactory;
			_protoMessageMapper = protoMessageMapper;
			_mainThreadDispatcher = mainThreadDispatcher;
			_protoObjectLogger = protoObjectLogger;
			_taskSchedulersProvider = taskSchedulersProvider;
			_protoToProtoMessageHandlerFactory = protoToProtoMessageHandlerFactory;
			_protoMessageToProtoHandlerFactory = protoMessageToProtoHandlerFactory;
			_logHandlerFactory = logHandlerFactory;
			_networkChannelFactory = networkChannelFactory;
			_stopwatchFactory = stopwatchFactory;
			_pipelineHandlerFactory = pipelineHandlerFactory;
			_protobufHandshakeGenerator = protobufHandshakeGenerator;
			_readLoopInboundOutboundHandlerFactory = readLoopInboundOutboundHandlerFactory;
		}

		/// <summary>
		/// finalHandler is the last inbound stage and receives messages only after they have been
		/// dispatched to the main thread. loggerFactory scopes the logs of every handler and of the
		/// pipeline.
		/// </summary>
		public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
		{
			var logHandler = _logHandlerFactory.Create(loggerFactory);

			var protoToProtoMessageHandler = _protoToProtoMessageHandlerFactory.Create(_protoMessageMapper, loggerFactory.GetLogger<ProtoToProtoMessageHandler>());
			// One EnqueueHandler on the thread pool is added to both directions, so outbound and
			// inbound traffic share the same queuing stage.
			var enqueueHandler = new EnqueueHandler(_taskSchedulersProvider.ThreadPool, loggerFactory.GetLogger<EnqueueHandler>());

			var bytesToProtoOrProtoMessageHandler = _pipelineHandlerFactory.CreateBytesToProtoOrProtoMessageHandler(loggerFactory);
			// The same PingHandler instance sits on both sides, so it can observe pings sent and
			// their matching responses.
			var pingHandler = new PingHandler(_stopwatchFactory, _tradingPingResponseFactory);
			var protoMessageToBytesHandler = _pipelineHandlerFactory.CreateProtoMessageToBytesHandler();
			var readLoopInboundHandler = _readLoopInboundOutboundHandlerFactory.Create();

			var tradingPipelineBuilder = PipelineBuilder.Create();
			// Outbound handlers are added in this order. Mapping and byte encoding come last, so
			// the stages before them still handle unmapped message objects.
			tradingPipelineBuilder
				.AddOutboundStreamHandler(enqueueHandler)
				.AddOutboundStreamHandler(pingHandler)
				.AddOutboundStreamHandler(logHandler)
				.AddOutboundStreamHandler(protoToProtoMessageHandler)
				.AddOutboundStreamHandler(protoMessageToBytesHandler);

			var protoMessageToProtoHandler = _protoMessageToProtoHandlerFactory.Create(_protoMessageMapper, loggerFactory.GetLogger<ProtoMessageToProtoHandler>());
			var dispatchToMainThreadHandler = new DispatchToMainThreadHandler(_mainThreadDispatcher);
			var generateAuthenticatedMessageForTradingHandler = new GenerateAuthenticatedMessageForTradingHandler();
			var handshakeHandler = _pipelineHandlerFactory.CreateUpgradeToProtobufHandshakeHandler(_protobufHandshakeGenerator, loggerFactory);

			// Inbound stages mirror the outbound ones in reverse. The handshake sits before
			// decoding, and logging and ping handling see already mapped messages. Main-thread
			// dispatch is placed just before finalHandler, so every stage above it runs off the
			// main thread.
			tradingPipelineBuilder
				.AddInboundStreamHandler(enqueueHandler)
				.AddInboundStreamHandler(handshakeHandler)
				.AddInboundStreamHandler(bytesToProtoOrProtoMessageHandler)
				.AddInboundStreamHandler(protoMessageToProtoHandler)
				.AddInboundStreamHandler(new ReceivedMessageLogHandler(loggerFactory, _protoObjectLogger))
				.AddInboundStreamHandler(pingHandler)
				.AddInboundStreamHandler(generateAuthenticatedMessageForTradingHandler)
				.AddInboundStreamHandler(readLoopInboundHandler)
				.AddInboundStreamHandler(dispatchToMainThreadHandler)
				.AddInboundStreamHandler(finalHandler);

			var tradingPipeline = tradingPipelineBuilder.Build(loggerFactory.GetLogger<Pipeline>());

			// The channel is built from the pipeline, and the pipeline is then given the channel.
			// This two-step link is needed because each refers to the other.
			var tradingChannel = _networkChannelFactory.Create(tradingPipeline, loggerFactory);

			tradingPipeline.SetNetworkChannel(tradingChannel);

			return tradingPipeline;
		}
	}
}
