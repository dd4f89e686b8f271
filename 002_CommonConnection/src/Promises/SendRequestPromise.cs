using System;
using System.Threading;
using Common.Connection.Connection;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Connection.Promises
{
    /// <summary>
    /// Completes with the outcome of a sent request: its response on success, otherwise the error
    /// the translator makes of it, or the connection error of the factory when the request failed
    /// for want of a connection.
    /// </summary>
    public class SendRequestPromise : Promise<PromiseResultWithResponse>
    {
        private readonly Func<Error> _connectionErrorFactory;
        private readonly IResponseErrorTranslator _errorTranslator;
        private readonly IServerRequest _serverRequest;

        public SendRequestPromise(IServerRequest serverRequest, IResponseErrorTranslator errorTranslator,
            Func<Error> connectionErrorFactory, CancellationToken? cancellationToken = null)
            : base(cancellationToken ?? CancellationToken.None)
        {
            _serverRequest = serverRequest;
            _errorTranslator = errorTranslator;
            _connectionErrorFactory = connectionErrorFactory;
            if (IsCancelled)
            {
                return;
            }
            _serverRequest.Complete += OnServerRequestComplete;
        }

        protected override void Cleanup()
        {
            _serverRequest.Complete -= OnServerRequestComplete;
            base.Cleanup();
        }

        private void OnServerRequestComplete(OperationResultArgs args)
        {
            if (IsCompleted)
            {
                return;
            }
            Error error = null;
            if (!args.Succeed)
            {
                error = args.OperationResult == OperationResult.ConnectionError
                    ? _connectionErrorFactory()
                    : _errorTranslator.Translate(args);
            }
            RaiseCompleted(new PromiseResultWithResponse(args.Succeed, args.Response, error));
        }
    }
}
