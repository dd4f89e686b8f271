/*
 * Loads the full list of asset classes from the server once per connection and exposes them as a
 * dictionary keyed by long id. UpdateIfRequired sends one list request, but only when the
 * communicator is ready, nothing is loaded yet and no request is pending. Authentication triggers
 * it automatically. The registered response callback replaces the whole dictionary and sets
 * IsReady. A disconnect resets the loaded and loading flags so the next authentication reloads.
 * Dispose removes the callback.
 */
using Common.Domain.Connection;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(IAssetClassRepository))]
    public class AssetClassRepository : RepositoryBase, IAssetClassRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AssetClassRepository));

        private readonly IRepositoryDomainObjectsDictionary<IAssetClass> _assetClasses;

        private readonly IAssetClassTranslator _assetClassTranslator;
        private readonly IDelayedServerCommunicator _serverCommunicator;
        /// <summary>
        /// Set when a response arrives. Together with _loading it blocks duplicate requests until a
        /// disconnect resets both.
        /// </summary>
        private bool _loaded;
        private bool _loading;

        public AssetClassRepository(IDelayedServerCommunicator serverCommunicator, IAssetClassTranslator assetClassTranslator,
            IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _assetClassTranslator = assetClassTranslator;
            _assetClasses = repositoryDomainObjectsDictionaryFactory.Create<IAssetClass>();

            _serverCommunicator.RegisterCallback<ProtoAssetClassListRes>(OnAssetClassListResponse);
        }

        public IRepositoryItemsDictionary<long, IAssetClass> AssetClasses => _assetClasses;

        public void UpdateIfRequired()
        {
            if (_loaded || _loading) return;

            if (!_serverCommunicator.IsReady) return;

            _loading = true;
            // IsReady stays false while the request is pending, so consumers see the items as
            // stale until the response replaces them.
            IsReady = false;

            SendRequest();
        }

        protected override void OnAuthenticated()
        {
            base.OnAuthenticated();

            UpdateIfRequired();
        }

        protected override void OnDisconnected()
        {
            base.OnDisconnected();

            _loaded = false;
            _loading = false;
        }

        private void SendRequest()
        {
            _serverCommunicator.SendRequest(new ProtoAssetClassListReq());
        }

        private void OnAssetClassListResponse(ProtoAssetClassListRes response, string cmdId)
        {
            _loaded = true;
            _loading = false;

            // Clearing first means classes missing from the new response do not survive a reload.
            _assetClasses.Clear();

            _assetClasses.AddRange(response.AssetClass.SelectArray(_assetClassTranslator.ToDomain));

            _logger.Info("AssetClassRepository is ready");

            IsReady = true;
        }

        public override void Dispose()
        {
            _serverCommunicator.UnregisterCallback<ProtoAssetClassListRes>(OnAssetClassListResponse);
            
            base.Dispose();
        }
    }
}
