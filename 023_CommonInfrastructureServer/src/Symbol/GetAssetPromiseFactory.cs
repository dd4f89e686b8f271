/*
 * A singleton factory that creates asset lookup promises by id or by name, reusing the
 * communicator and translator it was built with. Each call creates a new promise that sends its
 * own request immediately. Readiness comes from ReadyStatusWrapper over the communicator.
 */
using Common.Domain.Application.Ready;
namespace Common.Infrastructure.Server.Symbol
{
    using Common.Domain.Promises;
    using Common.Domain.Repositories.Assets;
    using Common.ViewModels.Services;
    using Core.Container.Attributes;

    [Export(InstanceKind.Single, typeof(IGetAssetPromiseFactory))]
    public class GetAssetPromiseFactory : ReadyStatusWrapper, IGetAssetPromiseFactory
    {
        private readonly IAssetTranslator _assetClassTranslator;
        private readonly Common.Domain.Connection.IServerCommunicator _serverCommunicator;

        public GetAssetPromiseFactory(Common.Domain.Connection.IServerCommunicator serverCommunicator, IAssetTranslator assetClassTranslator) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _assetClassTranslator = assetClassTranslator;
        }

        public IPromise<MultiAssetPromiseResult> Create(long[] assetIds)
        {
            return new GetAssetByIdPromise(assetIds, _serverCommunicator, _assetClassTranslator);
        }

        /// <summary>
        /// Because of params, a single name can be passed directly. A call with no names still
        /// sends a request with an empty name list.
        /// </summary>
        public IPromise<MultiAssetPromiseResult> Create(params string[] assetNames)
        {
            return new GetAssetByNamePromise(assetNames, _serverCommunicator, _assetClassTranslator);
        }
    }
}
