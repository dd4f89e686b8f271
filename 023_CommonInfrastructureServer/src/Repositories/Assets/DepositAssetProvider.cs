/*
 * Holds one deposit asset fetched by id from the asset repository, with readiness tied to that
 * fetch. SetDepositAssetId clears readiness and loads the asset once the repository is ready.
 * Repository Ready events retry the load. A NotReady event drops both the asset and the id, so the
 * id must be set again after the repository recovers. The public members assert they run on the
 * main thread.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Repositories.Assets
{
	[Export(InstanceKind.Single, typeof (IDepositAssetProvider), typeof (IManagedDepositAssetProvider))]
	public class DepositAssetProvider : ReadyStatusProviderBase, IManagedDepositAssetProvider
	{
		private readonly IAssetRepository _assetRepository;

		/// <summary>
		/// Null means no id has been set, or the id was cleared by the repository going not-ready.
		/// </summary>
		private long? _assetId;
		private IAsset _depositAsset;

		public DepositAssetProvider(IAssetRepository assetRepository) : base(ThreadKind.Main)
		{
			_assetRepository = assetRepository;
			_assetRepository.NotReady += OnAssetRepositoryNotReady;
			_assetRepository.Ready += OnAssetRepositoryReady;
		}

		/// <summary>
		/// Throws InvalidOperationException while not ready instead of returning a stale or null
		/// asset.
		/// </summary>
		public IAsset DepositAsset
		{
			get
			{
				ThreadAssert.IsMain();
				if(!IsReady)
				{
					throw new InvalidOperationException("DepositAsset is accessed when DepositAssetProvider is Not Ready");
				}
				return _depositAsset;
			}
		}

		public void SetDepositAssetId(long assetId)
		{
			ThreadAssert.IsMain();
			// A null _assetId never equals the argument, so the first call always proceeds.
			// Repeating the current id does nothing.
			if(assetId == _assetId)
			{
				return;
			}

			IsReady = false;
			_assetId = assetId;
			LoadAssetIfNeeded();
		}

		private void OnAssetRepositoryReady()
		{
			LoadAssetIfNeeded();
		}

		private void LoadAssetIfNeeded()
		{
			// Without an id there is nothing to load. While the repository is not ready, the load
			// waits for its Ready event.
			if(!_assetId.HasValue || _assetRepository.IsNotReady())
			{
				return;
			}

			// Only success is handled. On failure, IsReady stays false until another id is set or
			// the repository becomes ready again.
			_assetRepository.GetAssetByIdAsync(_assetId.Value, CancellationToken.None)
			.OnSuccess(r => OnAssetReceived(r.Asset));
		}

		private void OnAssetRepositoryNotReady()
		{
			_depositAsset = null;
			_assetId = null;
			IsReady = false;
		}

		private void OnAssetReceived(IAsset asset)
		{
			_depositAsset = asset;
			IsReady = true;
		}

		public void Dispose()
		{
			_assetRepository.NotReady -= OnAssetRepositoryNotReady;
			_assetRepository.Ready -= OnAssetRepositoryReady;
		}
	}
}
