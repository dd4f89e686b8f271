/*
 * Serves assets by id or name from an in-memory cache. On a miss it asks the loader to fetch the
 * asset and returns a promise that is completed later. Waiting requests sit in _promises until the
 * loader's Loaded event delivers assets; each new asset is cached and completes every pending
 * promise whose id or name matches. Server events load newly created ids and evict deleted ones.
 * When readiness drops, pending promises fail and the cache is emptied.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(IAssetRepository))]
    public class CTraderAssetRepository : ReadyStatusWrapper, IAssetRepository
    {
        private readonly IAssetLoader _assetLoader;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly AssetCache _loadedAssets = new AssetCache();
        /// <summary>
        /// Requests still waiting for the loader. Several entries may share one id or name, and
        /// each one is completed or dropped separately.
        /// </summary>
        private readonly IList<PendingAssetPromise> _promises = new List<PendingAssetPromise>();

        public CTraderAssetRepository(IAssetLoader assetLoader, IServerCommunicator serverCommunicator)
            : base(assetLoader)
        {
            _assetLoader = assetLoader;
            _serverCommunicator = serverCommunicator;

            // Both subscriptions made here are undone in Dispose.
            _serverCommunicator.RegisterCallback<ProtoAssetChangedEvent>(HandleProtoAssetChangedEvent);

            _assetLoader.Loaded += OnAssetsLoaded;
        }

        public IPromise<AssetPromiseResult> GetAssetByIdAsync(long assetId, CancellationToken token)
        {
            ThreadAssert.IsMain();

            // While not ready, callers get a failed result that is already complete, and nothing
            // is queued or loaded.
            if (!IsReady)
            {
                return new Promise<AssetPromiseResult>(new AssetPromiseResult(false));
            }

            IAsset hashedAsset;
            if (_loadedAssets.TryGetValue(assetId, out hashedAsset))
            {
                return new Promise<AssetPromiseResult>(new AssetPromiseResult(hashedAsset));
            }

            // Only the first request for an id starts a load. Later requests only add another
            // pending promise that the same load will complete. For example, two calls for id 7
            // before it arrives cause one StartToLoad and two promises.
            if (!_promises.Any(p => p.Id == assetId))
            {
                _assetLoader.StartToLoad(assetId);
            }
            return CreateAndRememberPromise(assetId, token);
        }

        public IPromise<AssetPromiseResult> GetAssetByNameAsync(string assetName, CancellationToken token)
        {
            ThreadAssert.IsMain();

            if (!IsReady)
            {
                return new Promise<AssetPromiseResult>(new AssetPromiseResult(false));
            }

            IAsset hashedAsset;
            if (_loadedAssets.TryGetValue(assetName, out hashedAsset))
            {
                return new Promise<AssetPromiseResult>(new AssetPromiseResult(hashedAsset));
            }

            // Same deduplication as the id lookup, matched by name instead.
            if (!_promises.Any(p => p.Name == assetName))
            {
                _assetLoader.StartToLoad(assetName);
            }
            return CreateAndRememberPromise(assetName, token);
        }

        public bool Contains(IAsset asset)
        {
            ThreadAssert.IsMain();

            return _loadedAssets.Contains(asset);
        }

        private void HandleProtoAssetChangedEvent(ProtoAssetChangedEvent protoEvent, string cmdId)
        {
            long assetId = protoEvent.Asset.AssetId;
            switch (protoEvent.Operation)
            {
                case ProtoCrudOperation.PROTO_CREATE:
                    // A created asset is fetched only if it is not already cached. Operations
                    // other than create and delete are ignored.
                    if (!_loadedAssets.ContainsKey(assetId))
                    {
                        _assetLoader.StartToLoad(assetId);
                    }
                    break;

                case ProtoCrudOperation.PROTO_DELETE:
                    IAsset assetForRemove;
                    // Deleting an asset that is not cached does nothing.
                    if (_loadedAssets.TryGetValue(assetId, out assetForRemove))
                    {
                        _loadedAssets.Remove(assetForRemove);
                    }
                    break;
            }
        }

        protected override void OnBeforeIsReadyChangedRaised()
        {
            base.OnBeforeIsReadyChangedRaised();

            // Only the change to not ready is handled. Pending promises fail and the cache is
            // dropped, so lookups after readiness returns load assets again.
            if (!IsReady)
            {
                FailAndClearPromises();
            }
        }

        private IPromise<AssetPromiseResult> CreateAndRememberPromise(long assetId, CancellationToken token)
        {
            // The returned promise is not tied to the caller's token. The token is stored with the
            // entry and checked only when the asset arrives.
            Promise<AssetPromiseResult> assetPromise = new Promise<AssetPromiseResult>(CancellationToken.None);
            _promises.Add(new PendingAssetPromise(assetId, assetPromise, token));

            return assetPromise;
        }

        private Promise<AssetPromiseResult> CreateAndRememberPromise(string assetName, CancellationToken token)
        {
            Promise<AssetPromiseResult> assetPromise = new Promise<AssetPromiseResult>(CancellationToken.None);
            _promises.Add(new PendingAssetPromise(assetName, assetPromise, token));

            return assetPromise;
        }

        private void FailAndClearPromises()
        {
            // The list is copied and cleared before any promise completes, so callbacks see an
            // empty list and cannot disturb the loop. Entries whose caller cancelled are also
            // completed with the failed result.
            PendingAssetPromise[] promises = _promises.ToArray();
            _promises.Clear();
            _loadedAssets.Clear();

            foreach (PendingAssetPromise promise in promises)
            {
                promise.Promise.RaiseCompleted(new AssetPromiseResult(false));
            }
        }

        private void OnAssetsLoaded(IEnumerable<IAsset> newAssets)
        {
            foreach(IAsset asset in newAssets)
            {
                // Assets already cached are skipped. A repeated delivery neither replaces the
                // cached instance nor completes promises a second time.
                if (_loadedAssets.ContainsKey(asset.AssetId))
                {
                    continue;
                }

                _loadedAssets.Add(asset);

                PendingAssetPromise[] resolvedPromises = _promises
                    .Where(p => 
                        (p.Id == asset.AssetId)
                        || (p.Name == asset.Name))
                    .ToArray();
                // Entries whose caller cancelled are removed along with the rest but never
                // completed.
                PendingAssetPromise[] promisesToBeFilled = resolvedPromises
                    .Where(p => !p.CancellationToken.IsCancellationRequested)
                    .ToArray();
                _promises.RemoveRange(resolvedPromises);

                // One result object is shared by every promise completed for this asset.
                AssetPromiseResult promiseResult = new AssetPromiseResult(asset);
                promisesToBeFilled.ForEach(p => p.Promise.RaiseCompleted(promiseResult));
            }
        }

        public override void Dispose()
        {
            // Unhooking both sources stops server events and load notifications from reaching a
            // disposed repository.
            _serverCommunicator.UnregisterCallback<ProtoAssetChangedEvent>(HandleProtoAssetChangedEvent);
            _assetLoader.Loaded -= OnAssetsLoaded;
            base.Dispose();
        }
    }
}
