using System;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Assets
{
    /// <summary>
    /// Ready once the asset of the given name has come from the asset repository; it asks again
    /// each time the repository becomes ready and drops the asset when it stops being ready.
    /// </summary>
    public abstract class AssetByNameProviderBase : ReadyStatusProviderBase, IDisposable
    {
        private readonly IAssetRepository _assetRepository;
        private readonly string _assetName;
        private CancellationTokenSource _requestCancellation = new CancellationTokenSource();
        private IAsset _asset;

        protected AssetByNameProviderBase(IAssetRepository assetRepository, string assetName) : base(ThreadKind.Main)
        {
            _assetRepository = assetRepository;
            _assetName = assetName;
            _assetRepository.Ready += LoadAsset;
            _assetRepository.NotReady += OnAssetRepositoryNotReady;
            if (_assetRepository.IsReady)
            {
                LoadAsset();
            }
        }

        /// <summary>
        /// Read it only while ready; before that it throws rather than give no asset.
        /// </summary>
        protected IAsset Asset
        {
            get
            {
                if (!IsReady)
                {
                    throw new InvalidOperationException($"Asset {_assetName} is accessed when {GetType().Name} is Not Ready");
                }

                return _asset;
            }
        }

        private void LoadAsset()
        {
            // A symbol with no minimum commission asset has no name to look up.
            if (string.IsNullOrEmpty(_assetName))
            {
                return;
            }

            var cancellationToken = _requestCancellation.Token;
            _assetRepository.GetAssetByNameAsync(_assetName, cancellationToken)
                .OnSuccess(result =>
                {
                    // A reply for a request made before the repository went down is dropped.
                    if (cancellationToken.IsCancellationRequested || result.Asset == null)
                    {
                        return;
                    }

                    _asset = result.Asset;
                    IsReady = true;
                });
        }

        private void OnAssetRepositoryNotReady()
        {
            _requestCancellation.Cancel();
            _requestCancellation = new CancellationTokenSource();
            _asset = null;
            IsReady = false;
        }

        public virtual void Dispose()
        {
            _assetRepository.Ready -= LoadAsset;
            _assetRepository.NotReady -= OnAssetRepositoryNotReady;
            _requestCancellation.Cancel();
        }
    }
}
