/*
 * Loads one symbol's description from the server and returns a promise that the caller holds
 * before the response arrives. LoadAsync needs the ready status from the ReadyStatusWrapper base,
 * then sends the request. It completes the returned promise with a translated description on
 * success, or with a failed result and no description otherwise.
 */
using System.Threading;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Server.Common;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Translators;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.SymbolDescription;
using Core.Framework.Extension.Exceptions;

namespace Common.Infrastructure.Server.SymbolDescription
{
    [Export(InstanceKind.Single, typeof(ISymbolDescriptionLoader))]
    public class SymbolDescriptionLoader : ReadyStatusWrapper, ISymbolDescriptionLoader
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISymbolDescriptionTranslator _symbolDescriptionTranslator;

        public SymbolDescriptionLoader(
            IServerCommunicator serverCommunicator,
            ISymbolDescriptionTranslator symbolDescriptionTranslator
            ) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _symbolDescriptionTranslator = symbolDescriptionTranslator;
        }

        #region ISymbolDescriptionLoader Implementation
        public Promise<SymbolDescriptionResult> LoadAsync(long symbolId, CancellationToken cancellationToken)
        {
            // The ready check runs before the request is built, so no request is sent if it
            // throws.
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(SymbolDescriptionLoader));
            var req = new ProtoGetSymbolDescriptionReq {SymbolId = symbolId};
            // The caller's token is given both to the returned promise and to the request.
            var promiseToLoad = new Promise<SymbolDescriptionResult>(cancellationToken);
            _serverCommunicator.SendRequestAsPromise(req, cancellationToken)
                .OnSuccess(promiseResultWithResponse => OnSuccess(promiseToLoad, promiseResultWithResponse))
                .OnFailure(promiseResultWithResponse => OnFailure(promiseToLoad));
            return promiseToLoad;
        }

        private void OnSuccess(Promise<SymbolDescriptionResult> promise, IResultWithResponse resultWithResponse)
        {
            // A successful response is cast straight to the description message before
            // translation.
            var protoRes = (ProtoGetSymbolDescriptionRes) resultWithResponse.Response;
            promise.RaiseCompleted(new SymbolDescriptionResult(true, _symbolDescriptionTranslator.ToDomain(protoRes)));
        }

        private static void OnFailure(Promise<SymbolDescriptionResult> promise)
        {
            // Failure completes the promise with success set to false and a null description.
            promise.RaiseCompleted(new SymbolDescriptionResult(false, null));
        }
        #endregion
    }
}
