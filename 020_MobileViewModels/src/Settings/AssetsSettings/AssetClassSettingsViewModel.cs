/*
 * View model for one asset class row in the asset settings: it shows the class name and lets the
 * user pick lots or units. The selection is held in a thread-safe mutable field seeded from the
 * settings' current TradingMode, and the field's callback writes each new value back to the
 * settings object.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.ViewModels.Services.AssetClass;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.Services.AssetClasses;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    [Export(InstanceKind.PerDependency, typeof(IAssetClassSettingsViewModel))]
    public class AssetClassSettingsViewModel : ViewModel, IAssetClassSettingsViewModel
    {
        /// <summary>
        /// The user can choose only between lots and units for an asset class.
        /// Other modes are not offered.
        /// </summary>
        private static readonly AssetClassTradingMode[] _volumeSizes = {
            AssetClassTradingMode.Lots,
            AssetClassTradingMode.Units
        };

        private readonly IMobileThreadSafeField<AssetClassTradingMode> _selectedOption;

        public AssetClassSettingsViewModel(IAssetClass assetClass, IMobileAssetClassSettings assetClassSettings,
            AssetsSettingsMemento assetsSettingsMemento, ITradingAccountInfo tradingAccountInfo)
        {
            // When no settings object is supplied, a new MobileAssetClassSettings is built from
            // the asset class, memento and account info, so the callback below always has a target
            // to write to.
            if (assetClassSettings == null)
                assetClassSettings = new MobileAssetClassSettings(assetClass, assetsSettingsMemento, tradingAccountInfo);

            Name = assetClass.Name;
            _selectedOption = MobileThreadSafeFields.CreateMutable(this, assetClassSettings.TradingMode,
                latestValue => { assetClassSettings.TradingMode = latestValue; });
        }

        public string Name { get; }

        /// <summary>
        /// The same static two-item array is returned for every instance.
        /// </summary>
        public IEnumerable<AssetClassTradingMode> Options => _volumeSizes;

        public AssetClassTradingMode SelectedOption
        {
            get => _selectedOption.Get();
            set => _selectedOption.Set(value);
        }

        public void Dispose()
        {
            _selectedOption.Dispose();
        }
    }
}
