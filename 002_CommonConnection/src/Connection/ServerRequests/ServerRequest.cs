using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Handlers.Inbound;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Common;

namespace Common.Connection.Connection.ServerRequests
{
    /// <summary>
    /// A sent request waiting for the response that carries its command id. It completes once: Ok
    /// with the response, the translated result with an error response, or ConnectionError when
    /// the pipeline disconnects or fails first. It sets no time limit of its own.
    /// </summary>
    internal sealed class ServerRequest : IServerRequest
    {
        private readonly IFinalInboundHandler _finalHandler;
        private readonly IProtoErrorCodeTranslator _protoErrorCodeTranslator;
        private readonly object _syncObject = new object();
        private bool _isCompleted;

        public ServerRequest(string cmdId, IFinalInboundHandler finalHandler, IProtoErrorCodeTranslator protoErrorCodeTranslator)
        {
            ClientMessageId = cmdId;
            _finalHandler = finalHandler;
            _protoErrorCodeTranslator = protoErrorCodeTranslator;
            _finalHandler.On<ReceivedResponseOrEventPipelineMessage>().Received += OnResponseOrEventReceived;
            _finalHandler.On<DisconnectedMessage>().Received += OnDisconnected;
            _finalHandler.On<PipelineFailureMessage>().Received += OnPipelineFailure;
        }

        public event Action<OperationResultArgs> Complete;

        public event Action Success;

        public string ClientMessageId { get; }

        private void OnResponseOrEventReceived(ReceivedResponseOrEventPipelineMessage message)
        {
            if (message.CmdId != ClientMessageId)
            {
                return;
            }
            var response = message.ResponseOrEvent;
            var result = response is IErrorResponse errorResponse
                ? _protoErrorCodeTranslator.Translate(errorResponse.ErrorCode)
                : OperationResult.Ok;
            CompleteOnce(new OperationResultArgs(result, response));
        }

        private void OnDisconnected(DisconnectedMessage message)
        {
            CompleteOnce(new OperationResultArgs(OperationResult.ConnectionError));
        }

        private void OnPipelineFailure(PipelineFailureMessage message)
        {
            CompleteOnce(new OperationResultArgs(OperationResult.ConnectionError));
        }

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
            if (args.Succeed)
            {
                Success?.Invoke();
            }
        }
    }
}
