/*
 * Toolbar item whose visibility and command both depend on one fixed flag, compared against the
 * shared aggregated-position mode service. The constructor builds a calculated IsVisible and
 * subscribes to the service's Changed event so that field is refreshed. It also wires Command to
 * set the mode opposite to the flag. Dispose drops the event subscription and the command.
 */
using Common.ViewModels.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    public abstract class AggregatePositionsToolbarItemViewModelBase : ViewModel,
        IToolbarItemViewModel
    {
        /// <summary>
        /// The mode this item belongs to. The item is visible only while the service's mode equals
        /// this flag, and pressing it sets the opposite mode.
        /// </summary>
        private readonly bool _aggregatedModeEnabled;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly IMobileAggregatedPositionModeService _mobileAggregatedPositionModeService;

        protected AggregatePositionsToolbarItemViewModelBase(bool aggregatedModeEnabled,
            IMobileAggregatedPositionModeService mobileAggregatedPositionModeService)
        {
            _aggregatedModeEnabled = aggregatedModeEnabled;
            _mobileAggregatedPositionModeService = mobileAggregatedPositionModeService;

            _isVisible = CalculatedFields.CreateCalculatedField(this,
                nameof(IsVisible),
                () => _mobileAggregatedPositionModeService.IsAggregatedModeEnabled == _aggregatedModeEnabled);

            _mobileAggregatedPositionModeService.Changed += OnMobileAggregatedPositionModeServiceChanged;

            Command = new MobileRelayCommand(Switch);
        }

        public bool IsVisible => _isVisible.Value;

        public string Title { get; } = MobileStrings.Aggregate;

        public IMobileCommand Command { get; }

        public abstract TabToolbarItemKind Kind { get; }

        /// <summary>
        /// The new mode passed in is ignored. Refresh re-evaluates the comparison against the
        /// service, so IsVisible follows the change.
        /// </summary>
        private void OnMobileAggregatedPositionModeServiceChanged(bool isAggregatedModeEnabled)
        {
            _isVisible.Refresh();
        }

        private void Switch()
        {
            // Negates the fixed flag, not the service's current value. Because the item is shown
            // only when the two match, the result is the same while it is visible.
            _mobileAggregatedPositionModeService.SetAggregationMode(!_aggregatedModeEnabled);
        }

        public void Dispose()
        {
            _mobileAggregatedPositionModeService.Changed -= OnMobileAggregatedPositionModeServiceChanged;
            Command?.Dispose();
        }
    }
}
