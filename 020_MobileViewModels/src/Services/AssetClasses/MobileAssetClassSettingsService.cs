/*
 * Gives out one MobileAssetClassSettings per asset class, created on first request and kept in a
 * cache. Every instance shares the same memento and account info. The cache is emptied whenever
 * the asset class repository's readiness changes, so later requests build fresh objects. Dispose
 * removes that subscription. GetSettings and the explicit writable accessor return the same cached
 * object, but only GetSettings asserts that it runs on the main thread.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Symbols;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Services.AssetClasses
{
    [Export(InstanceKind.Single, typeof(IAssetClassSettingsService), typeof(IMobileAssetClassSettingsService))]
    public class MobileAssetClassSettingsService : IAssetClassSettingsService, IMobileAssetClassSettingsService
    {
        private readonly IAssetClassRepository _assetClassRepository;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly AssetsSettingsMemento _assetsSettingsMemento;
        /// <summary>
        /// Keyed by the IAssetClass object, so a lookup finds an entry only when that type's
        /// equality matches the key used before.
        /// </summary>
        private readonly Dictionary<IAssetClass, MobileAssetClassSettings> _assetClassSettings = new Dictionary<IAssetClass, MobileAssetClassSettings>();

        public IEvent<IAssetClassTradingModeChangedEventListener> TradingModeChangedEvent { get; } = new VoidEvent<IAssetClassTradingModeChangedEventListener>();

        public MobileAssetClassSettingsService(AssetsSettingsMemento assetsSettingsMemento, IAssetClassRepository assetClassRepository, ITradingAccountInfo tradingAccountInfo)
        {
            _assetsSettingsMemento = assetsSettingsMemento;
            _assetClassRepository = assetClassRepository;
            _tradingAccountInfo = tradingAccountInfo;
            _assetClassRepository.IsReadyChanged += OnAssetClassRepositoryIsReadyChanged;
        }

        public event Action Updated;

        public IAssetClassSettings GetSettings(IAssetClass assetClass)
        {
            // The cache is a plain Dictionary, so calls are asserted to come from the main thread.
            ThreadAssert.IsMain();
            return GetSettingsInternal(assetClass);
        }

        IMobileAssetClassSettings IMobileAssetClassSettingsService.GetWritableSettings(IAssetClass assetClass)
        {
            return GetSettingsInternal(assetClass);
        }

        private MobileAssetClassSettings GetSettingsInternal(IAssetClass assetClass)
        {
            // Built only when missing. Later calls for the same asset class get this same instance
            // until the cache is cleared.
            return _assetClassSettings.GetOrCreateItem(assetClass, (ac) => new MobileAssetClassSettings(ac, _assetsSettingsMemento, _tradingAccountInfo));
        }

        private void OnAssetClassRepositoryIsReadyChanged()
        {
            // Only the wrapper objects are dropped. Their modes live in AssetsSettingsMemento, so
            // rebuilt settings read the same stored values.
            _assetClassSettings.Clear();
        }

        public void Dispose()
        {
            // Without this, the repository would keep calling back into this service after it is
            // disposed.
            _assetClassRepository.IsReadyChanged -= OnAssetClassRepositoryIsReadyChanged;
        }
    }
}
