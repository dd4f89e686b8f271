/*
 * Single shared factory that builds a per-asset-class settings view model, passing writable
 * settings from the asset class settings service together with the caller's memento and the
 * injected account info.
 */
using Common.Domain.Account;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.Services.AssetClasses;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    [Export(InstanceKind.Single, typeof(IAssetClassSettingsViewModelFactory))]
    public class AssetClassSettingsViewModelFactory : IAssetClassSettingsViewModelFactory
    {
        private readonly IMobileAssetClassSettingsService _assetClassSettingsService;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public AssetClassSettingsViewModelFactory(IMobileAssetClassSettingsService assetClassSettingsService,
            ITradingAccountInfo tradingAccountInfo)
        {
            _assetClassSettingsService = assetClassSettingsService;
            _tradingAccountInfo = tradingAccountInfo;
        }

        public IAssetClassSettingsViewModel Create(IAssetClass assetClass,
            AssetsSettingsMemento assetsSettingsMemento)
        {
            // If the service returns null, the view model builds its own settings from the memento
            // and account info.
            return new AssetClassSettingsViewModel(assetClass,
                _assetClassSettingsService.GetWritableSettings(assetClass), assetsSettingsMemento, _tradingAccountInfo);
        }
    }
}
