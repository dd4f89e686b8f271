/*
 * Creates the settings view model for an asset class, backed by an assets settings memento;
 * neither argument may be null.
 */
using Common.Domain.Symbols;
using JetBrains.Annotations;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    public interface IAssetClassSettingsViewModelFactory
    {
        [NotNull]
        IAssetClassSettingsViewModel Create([NotNull] IAssetClass assetClass, [NotNull] AssetsSettingsMemento assetsSettingsMemento);
    }
}
