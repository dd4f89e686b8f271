/*
 * Hands out writable, never-null settings for a non-null asset class, and exposes an Updated event
 * for change listeners.
 */
using System;
using Common.Domain.Symbols;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.AssetClasses
{
    public interface IMobileAssetClassSettingsService
    {
        [UsedImplicitly, NotNull]
        IMobileAssetClassSettings GetWritableSettings([NotNull] IAssetClass assetClass);

        event Action Updated;
    }
}
