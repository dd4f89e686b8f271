/*
 * Accepts every asset class; the Changed event is never raised here, so this filter never triggers
 * re-filtering.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    public class AssetClassForSettingsTabFilter : IAssetClassForSettingsTabFilter
    {
        public bool MatchesTheFilter(IAssetClass item)
        {
            return true;
        }

        public event Action Changed;
    }
}
