/*
 * Lets the user pick a trading mode for one named asset class from a never-null list of options;
 * disposable.
 */
using System;
using System.Collections.Generic;
using Common.ViewModels.Services.AssetClass;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    public interface IAssetClassSettingsViewModel : IDisposable
    {
        [NotNull] string Name { get; }

        [NotNull] IEnumerable<AssetClassTradingMode> Options { get; }

        AssetClassTradingMode SelectedOption { get; set; }
    }
}
