/*
 * The constructor subscribes to the final handler. Every response or event is checked against the
 * command id, and a disconnect or pipeline failure also completes the request. The first
 * completion wins: it unsubscribes all three handlers, raises Complete, and raises Success when
 * the result succeeded.
 */
using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Maintenance;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Common;

namespace Common.Connection.Connection.ServerRequests
{
    /// <summary>
    /// A sent request waiting for the response that carries its command id. It completes once: Ok
    /// with the response, the translated result with an error response, or ConnectionError when
    /// the pipeline disconnects or fails first; an error response with a maintenance code also tells the maintenance
    /// listeners. It sets no time limit of its own.
    /// </summary>
    internal sealed class ServerRequest : IServerRequest
    {
        private readonly IFinalInboundHandler _finalHandler;
        private readonly IProtoErrorCodeTranslator _protoErrorCodeTranslator;
        private readonly IMaintenanceErrorResponseEventSource _maintenanceErrorResponseEventSource;
        private readonly object _syncObject = new object();
        /// <summary>
        /// Set once, under the lock, by the first completion; every later call to CompleteOnce
        /// returns at once.
        /// </summary>
        private bool _isCompleted;

        public ServerRequest(string cmdId, IFinalInboundHandler finalHandler, IProtoErrorCodeTranslator protoErrorCodeTranslator,
            IMaintenanceErrorResponseEventSource maintenanceErrorResponseEventSource)
        {
            _maintenanceErrorResponseEventSource = maintenanceErrorResponseEventSource;
            ClientMessageId = cmdId;
            _finalHandler = finalHandler;
            _protoErrorCodeTranslator = protoErrorCodeTranslator;
            // Listening starts here, so the request must exist before its message is sent.
            _finalHandler.On<ReceivedResponseOrEventPipelineMessage>().Received += OnResponseOrEventReceived;
            _finalHandler.On<DisconnectedMessage>().Received += OnDisconnected;
            _finalHandler.On<PipelineFailureMessage>().Received += OnPipelineFailure;
        }

        public event Action<OperationResultArgs> Complete;

        public event Action Success;

        public string ClientMessageId { get; }

        private void OnResponseOrEventReceived(ReceivedResponseOrEventPipelineMessage message)
        {
            // Every request sees every response and event on this handler. Only the one whose
            // CmdId equals ClientMessageId goes on.
            if (message.CmdId != ClientMessageId)
            {
                return;
            }
            var response = message.ResponseOrEvent;
            // For example, a response that is not an IErrorResponse completes with Ok and carries
            // that response.
            var result = OperationResult.Ok;
            if (response is IErrorResponse errorResponse)
            {
                // Maintenance listeners are told before the code is translated, and an error
                // response still completes the request.
                _maintenanceErrorResponseEventSource.RaiseMaintenanceErrorResponseReceivedIfNeeded(errorResponse.ErrorCode);
                result = _protoErrorCodeTranslator.Translate(errorResponse.ErrorCode);
            }
            // The response travels in the args even when the result is an error.
            CompleteOnce(new OperationResultArgs(result, response));
        }

        private void OnDisconnected(DisconnectedMessage message)
        {
            // A disconnect completes with ConnectionError and no response.
            CompleteOnce(new OperationResultArgs(OperationResult.ConnectionError));
        }

        private void OnPipelineFailure(PipelineFailureMessage message)
        {
            CompleteOnce(new OperationResultArgs(OperationResult.ConnectionError));
        }

        /// <summary>
        /// The check and the set are locked, so of two completions racing on different threads
        /// exactly one continues. Unsubscribing and raising happen outside the lock.
        /// </summary>
        private void CompleteOnce(OperationResultArgs args)
        {
            lock (_syncObject)
            {
                if (_isCompleted)
                {
                    return;
                }
                _isCompleted = true;
            }
            _finalHandler.On<ReceivedResponseOrEventPipelineMessage>().Received -= OnResponseOrEventReceived;
            _finalHandler.On<DisconnectedMessage>().Received -= OnDisconnected;
            _finalHandler.On<PipelineFailureMessage>().Received -= OnPipelineFailure;
            Complete?.Invoke(args);
            // Success is raised after Complete, and only when the args report success.
            if (args.Succeed)
            {
                Success?.Invoke();
            }
        }
    }
}
