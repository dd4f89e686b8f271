/*
 * Batches asset load requests by id and by name and sends them to the asset promise factory when a
 * throttled event fires. Each StartToLoad call queues its key and asks the throttled event to
 * fire. When it fires, each non-empty queue is copied, cleared and sent as one request, and
 * successful results are raised through Loaded. The queues are emptied whenever readiness turns
 * false, and results that arrive while not ready are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Timers;
using Common.ViewModels.Services;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(IAssetLoader))]
    public class AssetLoader : ReadyStatusWrapper, IAssetLoader
    {
        /// <summary>
        /// Interval in milliseconds given to the throttled event that flushes both queues.
        /// </summary>
        private const int DefaultIntervalUntilCall = 100;
        private readonly IList<long> _assetIds = new List<long>();
        private readonly IList<string> _assetNames = new List<string>();
        private readonly IEventWithThrottling _eventWithThrottling;
        private readonly IGetAssetPromiseFactory _getAssetPromiseFactory;

        public AssetLoader(IGetAssetPromiseFactory getAssetPromiseFactory, IEventWithThrottlingFactory eventWithThrottlingFactory) : base(getAssetPromiseFactory)
        {
            _getAssetPromiseFactory = getAssetPromiseFactory;
            _eventWithThrottling = eventWithThrottlingFactory.Create(DefaultIntervalUntilCall.Milliseconds(), false, TimerPriority.High);
            _eventWithThrottling.Raised += OnDeferRaised;
        }

        public void StartToLoad(string assetName)
        {
            // Throws InvalidOperationException when not ready, so nothing is queued while the
            // loader cannot serve it.
            ThrowExceptionIfNotReady();

            _assetNames.Add(assetName);
            _eventWithThrottling.RaiseIfNeeded();
        }

        public void StartToLoad(long assetId)
        {
            ThrowExceptionIfNotReady();

            _assetIds.Add(assetId);
            _eventWithThrottling.RaiseIfNeeded();
        }

        public event Action<IEnumerable<IAsset>> Loaded;

        private void OnDeferRaised()
        {
            // Nothing is sent while the factory is not ready, and the queued keys are left in
            // place.
            if (!_getAssetPromiseFactory.IsReady)
            {
                return;
            }

            if (_assetIds.Count > 0)
            {
                // Copying and then clearing lets StartToLoad calls made during the request start a
                // new batch. For example, ids 5, 7 and 9 queued before one flush go out as a
                // single request.
                var assetIds = _assetIds.ToArray();

                _assetIds.Clear();

                _getAssetPromiseFactory.Create(assetIds).OnSuccess(r =>
                {
                    // A result that arrives after readiness was lost is not raised.
                    if (IsReady)
                    {
                        Loaded.Raise(r.Assets);
                    }
                });
            }

            if (_assetNames.Count > 0)
            {
                var assetNames = _assetNames.ToArray();

                _assetNames.Clear();

                _getAssetPromiseFactory.Create(assetNames).OnSuccess(r =>
                {
                    if (IsReady)
                    {
                        Loaded.Raise(r.Assets);
                    }
                });
            }
        }

        private void ThrowExceptionIfNotReady()
        {
            if (!IsReady)
            {
                throw new InvalidOperationException("AssetLoader is not ready");
            }
        }

        protected override void OnBeforeIsReadyChangedRaised()
        {
            base.OnBeforeIsReadyChangedRaised();

            // Losing readiness discards the pending keys, so they are never sent once readiness
            // returns.
            if (!IsReady)
            {
                _assetIds.Clear();

                _assetNames.Clear();
            }
        }

        public override void Dispose()
        {
            _eventWithThrottling.Raised -= OnDeferRaised;
            _eventWithThrottling.Dispose();

            base.Dispose();
        }
    }
}
