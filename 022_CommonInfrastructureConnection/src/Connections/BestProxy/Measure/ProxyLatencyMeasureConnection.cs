/*
 * Measures round-trip time to one endpoint over a pipeline. Connect sends a connect message and
 * blocks until a connected message or a failure message arrives; MeasureLatency then times a ping
 * request until its ProtoProxyPingRes response arrives. Pipeline callbacks signal one shared
 * manual-reset event, and every access to that event is done under a lock on the event itself, so
 * callbacks that arrive after Dispose are dropped. A failure message is stored and rethrown by
 * whichever call is waiting. Because the stored failure is never cleared, every later wait throws
 * it again. The PerDependency export gives each consumer its own instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers.Inbound;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Time;
using Common.Connection.Connection.Channel.Messages;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Measure
{
    [SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "It is a transient export.")]
    [Export(InstanceKind.PerDependency, typeof(IProxyLatencyMeasureConnection))]
    public class ProxyLatencyMeasureConnection : IProxyLatencyMeasureConnection
    {
        /// <summary>
        /// Connect waits at most 3 s and a ping waits at most 5 s; on expiry WaitForResponse throws
        /// TimeoutException.
        /// </summary>
        private readonly TimeSpan _connectionTimeout = TimeSpan.FromSeconds(3);
        private readonly TimeSpan _roundTripTimeout = TimeSpan.FromSeconds(5);
        private readonly ConnectionEndPoint _connectionEndPoint;
        private readonly IFinalInboundHandler _finalInboundHandler;
        private readonly IPipeline _pipeline;
        private readonly IStopwatch _stopwatch;
        private readonly ISynchronizationEvent _synchronizationEvent;
        /// <summary>
        /// Only the failure callback sets this, and nothing clears it, so once the connection fails
        /// it stays failed.
        /// </summary>
        private IInboundPipelineMessage? _lastPipelineMessage;

        public ProxyLatencyMeasureConnection(
            IServerProxyLatencyMeasurePipelineFactory pipelineFactory,
            IFactory<IFinalInboundHandler> finalInboundStreamHandlerFactory,
            ISynchronizationEventFactory synchronizationEventFactory,
            IStopwatchFactory stopwatchFactory,
            ConnectionEndPoint connectionEndPoint)
        {
            _connectionEndPoint = connectionEndPoint;
            _stopwatch = stopwatchFactory.Create();
            // A manual-reset event stays signaled after Set; MakeRoundTrip clears it before each
            // ping, so the wait there is for the ping response.
            _synchronizationEvent = synchronizationEventFactory.CreateManualResetEvent();
            _finalInboundHandler = finalInboundStreamHandlerFactory.Create();
            _finalInboundHandler.On<ConnectedMessage>()
                .Received += OnConnectedMessageReceived;
            _finalInboundHandler.On<PipelineFailureMessage>()
                .Received += OnPipelineFailureMessageReceived;
            _finalInboundHandler.On<ReceivedResponseOrEventPipelineMessage>()
                .Received += OnPipelineMessageReceived;
            LoggerFactory loggerFactory = LoggerFactory.GetLoggerFactory("ProxyLatencyMeasureConnection");
            _pipeline = pipelineFactory.Create(_finalInboundHandler, loggerFactory);
        }

        public void Connect()
        {
            var connectMessage = new ConnectToEndPointMessage(_connectionEndPoint);
            _pipeline.SendOutboundStream(connectMessage);
            // The wait ends on either a ConnectedMessage or a PipelineFailureMessage; in the
            // failure case the stored exception is thrown.
            WaitForResponse(nameof(Connect), _connectionTimeout);
        }

        public TimeSpan MeasureLatency()
        {
            // The timing covers both the send and the wait. Example: a response 40 ms after
            // Restart gives about 40 ms. A timeout or failure exception escapes and no value is
            // returned.
            _stopwatch.Restart();
            MakeRoundTrip(_roundTripTimeout);
            _stopwatch.Stop();
            return _stopwatch.Elapsed;
        }

        private void OnPipelineMessageReceived(ReceivedResponseOrEventPipelineMessage orEventPipelineMessage)
        {
            // The lock and the IsDisposed check stop Set from touching an event that Dispose has
            // already disposed.
            lock (_synchronizationEvent)
            {
                if (!_synchronizationEvent.IsDisposed)
                {
                    // Responses and events other than ping responses are ignored and do not end
                    // the wait.
                    if (orEventPipelineMessage.ResponseOrEvent is ProtoProxyPingRes)
                    {
                        _synchronizationEvent.Set();
                    }
                }
            }
        }

        private void OnPipelineFailureMessageReceived(PipelineFailureMessage message)
        {
            lock (_synchronizationEvent)
            {
                if (!_synchronizationEvent.IsDisposed)
                {
                    _lastPipelineMessage = message;
                    _synchronizationEvent.Set();
                }
            }
        }

        private void OnConnectedMessageReceived(ConnectedMessage connectedMessage)
        {
            lock (_synchronizationEvent)
            {
                if (!_synchronizationEvent.IsDisposed)
                {
                    _synchronizationEvent.Set();
                }
            }
        }

        private void MakeRoundTrip(TimeSpan timeout)
        {
            lock (_synchronizationEvent)
            {
                // A failure already received keeps the event set, so the wait rethrows it at once.
                if (_lastPipelineMessage == null)
                {
                    // Resetting before the ping is sent means the response to this ping cannot be
                    // wiped out by the reset.
                    _synchronizationEvent.Reset();
                }
            }
            var sendRequestMessage = new SendRequestMessage(new ProtoProxyPingReq());
            _pipeline.SendOutboundStream(sendRequestMessage);
            WaitForResponse(nameof(MakeRoundTrip), timeout);
        }

        private void WaitForResponse(string operationSignature, TimeSpan timeout)
        {
            // The wait runs outside the lock. The callbacks need the same lock to call Set, so
            // waiting while holding it would block them until the timeout.
            bool signaled = _synchronizationEvent.WaitOne(timeout);
            if (!signaled)
            {
                throw new TimeoutException($"{operationSignature} failed due to the timeout {timeout.TotalMilliseconds} ms expires.");
            }
            // This check runs only after the event is signaled, so a failure that arrives during
            // the wait is reported instead of a timeout.
            if (_lastPipelineMessage is PipelineFailureMessage failureMessage)
            {
                throw failureMessage.Exception;
            }
        }

        public void Dispose()
        {
            // Handlers are removed before disconnecting, so later pipeline messages no longer
            // reach this instance.
            _finalInboundHandler.On<ConnectedMessage>()
                .Received -= OnConnectedMessageReceived;
            _finalInboundHandler.On<PipelineFailureMessage>()
                .Received -= OnPipelineFailureMessageReceived;
            _finalInboundHandler.On<ReceivedResponseOrEventPipelineMessage>()
                .Received -= OnPipelineMessageReceived;
            _pipeline.SendOutboundStream(new DisconnectMessage());
            // Disposing under the lock lets a callback that is already running finish first;
            // callbacks that arrive later see IsDisposed and skip Set.
            lock (_synchronizationEvent)
            {
                _synchronizationEvent.Dispose();
            }
        }
    }
}
