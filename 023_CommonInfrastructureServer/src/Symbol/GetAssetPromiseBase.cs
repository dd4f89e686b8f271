/*
 * Sends a proto asset request as soon as the promise is built and completes it exactly once with a
 * MultiAssetPromiseResult. A response that exposes an asset collection is translated to domain
 * assets. Any other response, or a transport failure, gives an unsuccessful result.
 */
namespace Common.Infrastructure.Server.Symbol
{
    using System;
    using System.Linq;
    using System.Threading;
    using Common.Domain.Connection;
    using Common.Domain.Connection.Promises;
    using Common.Domain.Promises;
    using Common.Domain.Repositories.Assets;
    using Core.Connection.Protobuf.Server.Common;

    public abstract class GetAssetPromiseBase : Promise<MultiAssetPromiseResult>
    {
        private readonly IAssetTranslator _assetTranslator;

        [Obsolete("Use async await instead")]
        protected GetAssetPromiseBase(object protoRequest, IServerCommunicator serverCommunicator, IAssetTranslator assetTranslator)
            : base(CancellationToken.None)
        {
            _assetTranslator = assetTranslator;
            // Subclasses build the request before calling this constructor, because the send
            // starts here and no later setup can change it.
            serverCommunicator.SendRequestAsPromise(protoRequest)
                              .OnSuccess(OnReceived)
                              .OnFailure(OnFailed);
        }

        private void OnReceived(PromiseResultWithResponse promiseResult)
        {
            // A response of any other type is handled like a failed request, not as an exception.
            var protoAssetCollectionResponse = promiseResult.Response as IProtoAssetCollectionResponse;
            if (protoAssetCollectionResponse != null)
            {
                // ToArray runs the translation at once, so the result holds a fixed array rather
                // than a lazy query.
                var serverResult = new MultiAssetPromiseResult(protoAssetCollectionResponse.Asset.Select(_assetTranslator.ToDomain).ToArray());
                RaiseCompleted(serverResult);
            }
            else
            {
                RaiseCompleted(new MultiAssetPromiseResult(false));
            }
        }

        private void OnFailed(PromiseResultWithResponse promiseResult)
        {
            RaiseCompleted(new MultiAssetPromiseResult(false));
        }
    }
}
