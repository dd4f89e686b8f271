/*
 * Holds the current strategy-provider filter settings in memory and mirrors them into a memento.
 * The constructor rebuilds the settings from the memento once. After that, every change goes
 * through the private CurrentSettings setter, which saves back to the memento. ApplySettings and
 * ApplySorting both replace the whole settings object and skip equal values; they differ in the
 * event they raise, and only ApplySettings runs the NotNull check.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.ViewModels.Persistence;
using System;

namespace Mobile.Infrastructure.Copy.StrategyProviders
{
    [Export(InstanceKind.Single, typeof(IStrategyProvidersFilterSettingsStorage))]
	public class StrategyProvidersFilterSettingsStorage : IStrategyProvidersFilterSettingsStorage
    {
        private readonly StrategyProvidersFilterSettingsMemento _strategyProvidersFilterSettingsMemento;
        /// <summary>
        /// Source of truth after construction; the memento is written from it but not read again.
        /// </summary>
        private IStrategyProvidersFilterSettings _currentSettings;

        public StrategyProvidersFilterSettingsStorage(StrategyProvidersFilterSettingsMemento strategyProvidersFilterSettingsMemento)
        {
            _strategyProvidersFilterSettingsMemento = strategyProvidersFilterSettingsMemento;
            // Assigns the field directly rather than through the setter, so restoring neither
            // rewrites the memento nor asserts the main thread.
            RestoreFromMemento();
        }

        public IStrategyProvidersFilterSettings CurrentSettings
        {
            get => _currentSettings;

            private set
            {
                ThreadAssert.IsMain();

                _currentSettings = value;

                // Saving on every assignment keeps the memento matching the latest applied
                // settings.
                SaveToMemento();
            }
        }

        public event Action SettingsChanged;
        public event Action SortingChanged;

        public void ApplySettings(IStrategyProvidersFilterSettings settings)
        {
            ThreadAssert.IsMain();
            settings.NotNull(null);

            // Equal settings leave the field, the memento and both events untouched.
            if (settings.Equals(CurrentSettings))
                return;

            CurrentSettings = settings;

            // Raised after the setter, so handlers reading CurrentSettings see the new value,
            // already saved.
            SettingsChanged.Raise();
        }

        public void ApplySorting(IStrategyProvidersFilterSettings settings)
        {
            ThreadAssert.IsMain();
            
            if (settings.Equals(CurrentSettings))
                return;

            CurrentSettings = settings;

            // A separate event lets listeners tell a re-sort apart from a filter change, though
            // both replace the same object.
            SortingChanged.Raise();
        }

        /// <summary>
        /// Arguments are positional and must follow the constructor's parameter order. The string
        /// argument is not stored in the memento, so it is string.Empty after every restore.
        /// </summary>
        private void RestoreFromMemento() =>
            _currentSettings = new ImmutableStrategyProvidersFilterSettings(
                _strategyProvidersFilterSettingsMemento.AccountType,
                _strategyProvidersFilterSettingsMemento.Age,
                _strategyProvidersFilterSettingsMemento.Roi,
                _strategyProvidersFilterSettingsMemento.RoiPeriod,
                _strategyProvidersFilterSettingsMemento.FollowersAmount,
                _strategyProvidersFilterSettingsMemento.FundsInManagement,
                _strategyProvidersFilterSettingsMemento.SortingType,
                _strategyProvidersFilterSettingsMemento.SortDirection,
                string.Empty,
                _strategyProvidersFilterSettingsMemento.CommissionRateFrom,
                _strategyProvidersFilterSettingsMemento.CommissionRateTo,
                _strategyProvidersFilterSettingsMemento.ManagementFeeFrom,
                _strategyProvidersFilterSettingsMemento.ManagementFeeTo,
                _strategyProvidersFilterSettingsMemento.PerformanceFeeFrom,
                _strategyProvidersFilterSettingsMemento.PerformanceFeeTo);

        /// <summary>
        /// Writes the fourteen values that RestoreFromMemento reads back; a settings value missing
        /// from either method is lost on the next restore.
        /// </summary>
        private void SaveToMemento()
        {
            _strategyProvidersFilterSettingsMemento.AccountType = _currentSettings.AccountType;
            _strategyProvidersFilterSettingsMemento.Age = _currentSettings.Age;
            _strategyProvidersFilterSettingsMemento.Roi = _currentSettings.Roi;
            _strategyProvidersFilterSettingsMemento.RoiPeriod = _currentSettings.RoiPeriod;
            _strategyProvidersFilterSettingsMemento.FollowersAmount = _currentSettings.FollowersAmount;
            _strategyProvidersFilterSettingsMemento.FundsInManagement = _currentSettings.FundsInManagement;
            _strategyProvidersFilterSettingsMemento.CommissionRateFrom = _currentSettings.CommissionRateFrom;
            _strategyProvidersFilterSettingsMemento.CommissionRateTo = _currentSettings.CommissionRateTo;
            _strategyProvidersFilterSettingsMemento.ManagementFeeFrom = _currentSettings.ManagementFeeFrom;
            _strategyProvidersFilterSettingsMemento.ManagementFeeTo = _currentSettings.ManagementFeeTo;
            _strategyProvidersFilterSettingsMemento.PerformanceFeeFrom = _currentSettings.PerformanceFeeFrom;
            _strategyProvidersFilterSettingsMemento.PerformanceFeeTo = _currentSettings.PerformanceFeeTo;
            _strategyProvidersFilterSettingsMemento.SortDirection = _currentSettings.SortDirection;
            _strategyProvidersFilterSettingsMemento.SortingType = _currentSettings.SortingType;
        }
    }
}
