/*
 * Holds the current filter settings and applies new ones, raising separate events when the
 * settings change and when the sorting changes.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders.Filter
{
    public interface IStrategyProvidersFilterSettingsStorage
    {
        IStrategyProvidersFilterSettings CurrentSettings { get; }
        
        event Action SettingsChanged;
        event Action SortingChanged;

        void ApplySettings(IStrategyProvidersFilterSettings settings);
        void ApplySorting(IStrategyProvidersFilterSettings filterSettings);
    }
}
