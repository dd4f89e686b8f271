/*
 * Carries bytes between a pipeline and one remote connection: outbound pipeline messages are
 * dispatched here, and results travel back as inbound messages such as ConnectedMessage,
 * ReceivedBytesMessage, DisconnectedMessage and PipelineFailureMessage. A connect message opens
 * the connection through the SSL connection factory, and each StartReadMessage performs a single
 * read into a pooled buffer, so the pipeline must send another StartReadMessage to read again.
 * Reads and writes go through ExecuteIOOperationSafe, which skips work once disconnect has begun,
 * routes non-fatal IO errors to a per-call handler and turns other errors into pipeline failures.
 * Disconnect runs once: it cancels pending IO, reports the disconnect and returns the read buffer.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Factories;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Connection.Services;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Sockets;
using Common.Connection.Exceptions;

namespace Common.Infrastructure.Connection.Channel
{
    public sealed class NetworkChannel : INetworkChannel
    {
        public const int EmptyServerResponse = 0;
        /// <summary>
        /// Size of the single read buffer rented per channel; one read returns at most this many
        /// bytes.
        /// </summary>
        public const int ReadBufferSize = 65535;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly ILogger _logger;
        private readonly IPipeline _pipeline;
        private readonly IBuffer _readBuffer;
        private readonly ISocketExceptionHandler _socketExceptionHandler;
        private readonly ISslConnectionFactory _sslConnectionFactory;
        /// <summary>
        /// Volatile because Disconnect sets it while async IO continuations, which may run on other
        /// threads, read it.
        /// </summary>
        private volatile bool _disconnectStarted;
        private IRemoteConnection _remoteConnection;
        /// <summary>
        /// Set by a zero-byte read; once set, Send drops every later outgoing message, and nothing
        /// here resets it.
        /// </summary>
        private bool _isZeroBytesReceived;
        private readonly IBufferPoolService _bufferPoolService;

        public NetworkChannel(IPipeline pipeline, ISslConnectionFactory sslConnectionFactory,
            ISocketExceptionHandler socketExceptionHandler, IBufferPoolService bufferPoolService, ILogger logger)
        {
            _pipeline = pipeline;
            _sslConnectionFactory = sslConnectionFactory;
            _socketExceptionHandler = socketExceptionHandler;
            _bufferPoolService = bufferPoolService;
            _logger = logger;
            // Rented once and reused for every read; each received chunk is copied out of it
            // before being handed on, and Disconnect disposes it.
            _readBuffer = _bufferPoolService.Rent(ReadBufferSize);
            _cancellationTokenSource = new CancellationTokenSource();
        }

        public void HandleOutboundStream(IOutboundPipelineMessage message)
        {
            switch (message)
            {
                case ConnectToEndPointMessage connectMessage:
                    ConnectToEndPoint(connectMessage);
                    break;
                case SendBytesMessage sendBytesMessage:
                    Send(sendBytesMessage);
                    // The send message is disposed after Send returns, including when Send skipped
                    // the write.
                    sendBytesMessage.Dispose();
                    break;
                case ReceivedBytesHandledMessage receivedBytesMessage:
                    receivedBytesMessage.Dispose();
                    break;
                case DisconnectMessage _:
                    Disconnect();
                    break;
                case StartReadMessage _:
                    ReadAsync();
                    break;
            }
        }

        /// <summary>
        /// Connect runs synchronously on the caller; success reports ConnectedMessage with the
        /// endpoint, and any exception becomes a PipelineFailureMessage instead of propagating. If
        /// Connect itself throws, _remoteConnection keeps its previous value.
        /// </summary>
        private void ConnectToEndPoint(ConnectToEndPointMessage connectMessage)
        {
            ConnectionEndPoint endPoint = connectMessage.RemoteEndPoint;
            _logger.Info($"Connecting to {endPoint.Host}:{endPoint.Port}");
            try
            {
                _remoteConnection = _sslConnectionFactory.Connect(endPoint);
                _pipeline.SendInboundStream(new ConnectedMessage(endPoint));
            }
            catch (Exception e)
            {
                _logger.Warn(e, $"Failed to connect to {endPoint.Host}:{endPoint.Port}");
                SendPipelineFailureMessage(e);
            }
        }

        /// <summary>
        /// async void, so the caller gets no task: the outcome of the read reaches the pipeline
        /// only through inbound messages, and exceptions, including a null connection rejected by
        /// NotNull, are handled inside ExecuteIOOperationSafe.
        /// </summary>
        private async void ReadAsync()
        {
            await ExecuteIOOperationSafe(async () =>
            {
                int count = await _remoteConnection.NotNull().ReadAsync(_readBuffer.Bytes, 0, _readBuffer.Length,
                    _cancellationTokenSource.Token);
                // A zero-length read means the server closed the stream; it is reported as
                // ServerDroppedConnectionException, sets _isZeroBytesReceived to block later
                // sends, and no bytes message is sent.
                if (count == EmptyServerResponse)
                {
                    _logger.Warn("Zero bytes received. Send pipeline failure message");
                    _isZeroBytesReceived = true;
                    SendPipelineFailureMessage(new ServerDroppedConnectionException());
                    return;
                }
                // The data is copied into a buffer rented for exactly count bytes, so 1,200 bytes
                // read rents for 1,200 and _readBuffer is free for the next read while the
                // pipeline holds the copy.
                IBuffer writeBuffer = _bufferPoolService.Rent(count);
                Array.Copy(_readBuffer.Bytes, writeBuffer.Bytes, count);
                _pipeline.SendInboundStream(new ReceivedBytesMessage(writeBuffer));
            }, (IOException exception) => _pipeline.SendInboundStream(new NonFatalReadExceptionMessage(exception)));
        }

        /// <summary>
        /// Writes synchronously: the caller blocks on Wait until the write completes or fails.
        /// </summary>
        private void Send(SendBytesMessage sendBytesMessage)
        {
            // Both early exits log the whole payload as space-separated bytes and skip the write.
            if (_isZeroBytesReceived)
            {
                _logger.Warn("Zero bytes received from stream, next message will not be sent " +
                             sendBytesMessage.Buffer.Bytes.JoinToString(" "));
                return;
            }
            if (_remoteConnection == null)
            {
                _logger.Warn("Remote connection is not initialized, next message will not be sent " +
                             sendBytesMessage.Buffer.Bytes.JoinToString(" "));
                return;
            }

            // The empty handler ignores non-fatal IO errors on write; fatal ones still become
            // pipeline failures inside ExecuteIOOperationSafe.
            ExecuteIOOperationSafe(() =>
                _remoteConnection.Write(sendBytesMessage.Buffer.Bytes, 0, sendBytesMessage.Buffer.Length,
                    _cancellationTokenSource.Token), e => { }).Wait();
        }

        /// <summary>
        /// Shared wrapper for reads and writes. The order of checks in the catch matters: any error
        /// after disconnect began is logged at debug level and swallowed, even a fatal one;
        /// otherwise an IOException the socket handler deems non-fatal goes to the caller's
        /// handler; everything else is sent as a PipelineFailureMessage, logged and passed to
        /// NetworkErrorHandler.
        /// </summary>
        private async Task ExecuteIOOperationSafe(Func<Task> func, Action<IOException> nonFatalExceptionHandler)
        {
            try
            {
                // Checked before starting, so no new IO begins once Disconnect has set the flag.
                if (_disconnectStarted)
                {
                    return;
                }
                await func();
            }
            catch (Exception exception)
            {
                if (_disconnectStarted)
                {
                    exception = new AfterDisconnectException("Exception happened after disconnect started, that doesn't affect the app.", exception);
                    _logger.Debug(exception);
                    return;
                }
                if (exception is IOException ioException && !_socketExceptionHandler.IsFatalException(ioException))
                {
                    nonFatalExceptionHandler(ioException);
                    return;
                }
                SendPipelineFailureMessage(exception);
                _logger.Warn(exception);
                NetworkErrorHandler.Handle(exception,
                    $"Exception in {nameof(NetworkChannel)} on read or write operation. Disconnection status: {_disconnectStarted}",
                    _logger);
            }
        }

        /// <summary>
        /// Repeat calls return after logging, because only the first call finds _disconnectStarted
        /// false.
        /// </summary>
        private void Disconnect()
        {
            _logger.Info("Disconnect started");
            if (_disconnectStarted)
            {
                return;
            }
            _disconnectStarted = true;
            try
            {
                // With no connection ever opened, only the read buffer is released and no
                // DisconnectedMessage is sent.
                if (_remoteConnection == null)
                {
                    return;
                }

                // Cancelling first signals pending reads and writes through their token; any
                // exceptions they raise afterwards are swallowed by ExecuteIOOperationSafe because
                // the flag is already set.
                _cancellationTokenSource.CancelAndDispose();
                _pipeline.SendInboundStream(new DisconnectedMessage());
                try
                {
                    // A failing Dispose is logged, not rethrown, so the reference is still cleared
                    // below.
                    _remoteConnection.Dispose();
                }
                catch (Exception e)
                {
                    _logger.Warn(e);
                    _logger.Error("Exception in NetworkChannel on RemoteConnection.Dispose");
                }
                _remoteConnection = null;
            }
            finally
            {
                // Runs on the first call in every case, including the no-connection path.
                _readBuffer.Dispose();
            }
        }

        private void SendPipelineFailureMessage(Exception exception)
        {
            _pipeline.SendInboundStream(new PipelineFailureMessage(exception));
        }
    }
}
