/*
 * Connect replaces the pipeline and its final handler as a pair under a lock, subscribes to the
 * new handler, and then sends the endpoint outside the lock. Messages reaching the final handler
 * update State and are re-raised as this manager's events. A DisconnectedMessage from the channel
 * is routed back into Disconnect with ConnectionError. SendRequest reads the current pipeline and
 * handler together and creates the waiting request on that handler before it sends. _pipeline and
 * _finalInboundHandler are the shared state the lock guards; State is written outside it.
 */
using System;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Connection.ServerRequests;
using Common.Connection.Handlers.Inbound;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;

namespace Common.Connection.Connection.PipelineManagement
{
    /// <summary>
    /// Owns the pipeline of one named connection. Each Connect builds a new pipeline with a final
    /// handler of its own, after dropping the previous one, so messages of an old pipeline never
    /// reach the events. Disconnect raises Disconnected at once with the reason given, also when
    /// no connection was made, so the owner always learns that the attempt is over.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IPipelineManager))]
    public class PipelineManager : IPipelineManager
    {
        /// <summary>
        /// Yields a new final handler for every Connect, so dropping a pipeline also drops every
        /// subscription made on its handler.
        /// </summary>
        private readonly IFactory<IFinalInboundHandler> _finalInboundHandlerFactory;
        private readonly ICommandIdGenerator _commandIdGenerator;
        private readonly IServerRequestFactory _serverRequestFactory;
        private readonly IPipelineFactory _pipelineFactory;
        private readonly LoggerFactory _loggerFactory;
        private readonly ILogger _logger;
        /// <summary>
        /// Guards _pipeline and _finalInboundHandler, which Connect and DropPipeline replace
        /// together and SendRequest reads together.
        /// </summary>
        private readonly object _syncObject = new object();
        private IPipeline _pipeline;
        private IFinalInboundHandler _finalInboundHandler;

        public PipelineManager(IPipelineFactory pipelineFactory, string connectionName,
            IFactory<IFinalInboundHandler> finalInboundHandlerFactory, IServerRequestFactory serverRequestFactory,
            ICommandIdGenerator commandIdGenerator)
        {
            _pipelineFactory = pipelineFactory;
            _finalInboundHandlerFactory = finalInboundHandlerFactory;
            _serverRequestFactory = serverRequestFactory;
            _commandIdGenerator = commandIdGenerator;
            // Loggers are named after the connection, and this same LoggerFactory is passed to
            // every pipeline this manager builds.
            _loggerFactory = LoggerFactory.GetLoggerFactory(connectionName);
            _logger = _loggerFactory.GetLogger<PipelineManager>();
        }

        public event Action Authenticated;
        public event Action<DisconnectReason> Disconnected;
        public event Action<ConnectionEndPoint> Connected;
        public event Action<PipelineFailureMessage> PipelineFailureMessageReceived;
        public event Action<ReceivedResponseOrEventPipelineMessage> PipelineMessageReceived;

        /// <summary>
        /// Set to Connected or Authenticated by the final handler's messages and to Disconnected
        /// only by Disconnect. Connect does not reset it.
        /// </summary>
        public ConnectionState State { get; private set; }

        public void Connect(ConnectToEndPointMessage endPoint)
        {
            IPipeline pipeline;
            lock (_syncObject)
            {
                // Drop first so the old handler is unsubscribed before the new one exists. Late
                // messages of the old pipeline then reach none of these events.
                DropPipeline();
                _finalInboundHandler = _finalInboundHandlerFactory.Create();
                // Subscribed before the pipeline is built, so the earliest message of the new
                // pipeline already finds the handlers.
                Subscribe(_finalInboundHandler);
                _pipeline = _pipelineFactory.Create(_finalInboundHandler, _loggerFactory);
                // Copied to a local so the send below can run outside the lock and still use this
                // exact pipeline.
                pipeline = _pipeline;
            }
            _logger.Info($"Connecting to {endPoint.RemoteEndPoint}");
            // The endpoint travels as an ordinary outbound message through the whole outbound
            // chain.
            pipeline.SendOutboundStream(endPoint);
        }

        public void Disconnect(DisconnectReason disconnectReason = DisconnectReason.Manually)
        {
            lock (_syncObject)
            {
                // Only dropping is locked. State and the event are set after the lock is released.
                DropPipeline();
            }
            _logger.Info($"Disconnected with reason {disconnectReason}");
            State = ConnectionState.Disconnected;
            Disconnected?.Invoke(disconnectReason);
        }

        public void SendMessage(IOutboundPipelineMessage message)
        {
            // Read once into a local so the null check and the send refer to the same pipeline.
            var pipeline = _pipeline;
            if (pipeline == null)
            {
                _logger.Warn($"Not connected, {message.GetType().Name} is not sent");
                return;
            }
            pipeline.SendOutboundStream(message);
        }

        /// <summary>
        /// Without a connection the request fails with ConnectionError and nothing is sent.
        /// </summary>
        public IServerRequest SendRequest(object request)
        {
            IPipeline pipeline;
            IFinalInboundHandler finalInboundHandler;
            lock (_syncObject)
            {
                // Read as a pair so the request listens on the final handler of the very pipeline
                // it is sent on.
                pipeline = _pipeline;
                finalInboundHandler = _finalInboundHandler;
            }
            // State stays Disconnected after a Disconnect until the new pipeline delivers a
            // ConnectedMessage. Requests made between that Connect and its ConnectedMessage
            // therefore also take this path and are not sent.
            if (pipeline == null || State == ConnectionState.Disconnected)
            {
                return _serverRequestFactory.CreateDisconnectedServerRequest();
            }
            // This id is both the key the request waits for and the id sent with the message.
            var cmdId = _commandIdGenerator.GetNext();
            var serverRequest = _serverRequestFactory.CreateServerRequest(cmdId, finalInboundHandler);
            pipeline.SendOutboundStream(new SendRequestMessage(request, cmdId));
            return serverRequest;
        }

        /// <summary>
        /// Stops listening to the current pipeline and asks its channel to close.
        /// </summary>
        private void DropPipeline()
        {
            // Nothing is dropped on the first Connect or after a Disconnect, and no
            // DisconnectMessage is sent then.
            if (_pipeline == null)
            {
                return;
            }
            // Unsubscribed before the close request, so messages still coming from the old
            // handler, including a DisconnectedMessage, never reach OnDisconnected and call
            // Disconnect again.
            Unsubscribe(_finalInboundHandler);
            // The close request goes down the outbound chain of the old pipeline like any other
            // message.
            _pipeline.SendOutboundStream(new DisconnectMessage());
            _pipeline = null;
            _finalInboundHandler = null;
        }

        private void Subscribe(IFinalInboundHandler finalInboundHandler)
        {
            // Each message type has its own Received event on the final handler. Unsubscribe must
            // remove exactly these five.
            finalInboundHandler.On<ConnectedMessage>().Received += OnConnected;
            finalInboundHandler.On<AuthenticatedMessage>().Received += OnAuthenticated;
            finalInboundHandler.On<DisconnectedMessage>().Received += OnDisconnected;
            finalInboundHandler.On<PipelineFailureMessage>().Received += OnPipelineFailure;
            finalInboundHandler.On<ReceivedResponseOrEventPipelineMessage>().Received += OnResponseOrEvent;
        }

        private void Unsubscribe(IFinalInboundHandler finalInboundHandler)
        {
            finalInboundHandler.On<ConnectedMessage>().Received -= OnConnected;
            finalInboundHandler.On<AuthenticatedMessage>().Received -= OnAuthenticated;
            finalInboundHandler.On<DisconnectedMessage>().Received -= OnDisconnected;
            finalInboundHandler.On<PipelineFailureMessage>().Received -= OnPipelineFailure;
            finalInboundHandler.On<ReceivedResponseOrEventPipelineMessage>().Received -= OnResponseOrEvent;
        }

        private void OnConnected(ConnectedMessage message)
        {
            State = ConnectionState.Connected;
            Connected?.Invoke(message.RemoteEndPoint);
        }

        private void OnAuthenticated(AuthenticatedMessage message)
        {
            State = ConnectionState.Authenticated;
            Authenticated?.Invoke();
        }

        /// <summary>
        /// The channel closed without being asked by Disconnect.
        /// </summary>
        private void OnDisconnected(DisconnectedMessage message)
        {
            // Reuses Disconnect: the pipeline is dropped, State becomes Disconnected and
            // Disconnected is raised with ConnectionError.
            Disconnect(DisconnectReason.ConnectionError);
        }

        private void OnPipelineFailure(PipelineFailureMessage message)
        {
            PipelineFailureMessageReceived?.Invoke(message);
        }

        private void OnResponseOrEvent(ReceivedResponseOrEventPipelineMessage message)
        {
            PipelineMessageReceived?.Invoke(message);
        }
    }
}
