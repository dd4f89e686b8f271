/*
 * Backs a dialog that picks how strategy providers are sorted. It copies the storage's current
 * filter settings into an immutable snapshot and lets the user flip the sort direction locally.
 * When a sort type is chosen, it closes the dialog, builds new settings from that type and the
 * current direction, and hands them to the storage. Cancel only closes, so a direction toggled in
 * the dialog is never written back.
 */
using System;
using Common.ViewModels.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.ViewModels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using MvvmCross.Core.ViewModels;

namespace Mobile.Droid.ViewModels.Apps.Copy
{
    [UsedImplicitly]
    public class SortStrategyProvidersDialogFragmentViewModel : TabOrScreenViewModel,
        IDialogViewModel, IDisposable
    {
        [NotNull] private readonly INavigationService _navigationService;
        [NotNull] private readonly ICalculatedField<SortDirection> _sortDirectionField;
        [NotNull] private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;
        /// <summary>
        /// Working copy of the filter settings. Each toggle or sort choice replaces it instead of
        /// changing it, and it reaches storage only when a sort type is chosen.
        /// </summary>
        [NotNull] private ImmutableStrategyProvidersFilterSettings _filterSettings;

        public SortStrategyProvidersDialogFragmentViewModel(
            [NotNull] INavigationService navigationService,
            [NotNull]
            INavigationCommandFactory navigationCommandFactory,
            [NotNull] IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage)
        {
            _navigationService = navigationService;
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _filterSettings = strategyProvidersFilterSettingsStorage.CurrentSettings.ToImmutable();
            // SortDirection reads through this calculated field, so after the snapshot is replaced
            // Refresh is needed for the bound value to change.
            _sortDirectionField = CalculatedFields.CreateCalculatedField(this, nameof(SortDirection),
                () => _filterSettings.SortDirection);

            ToggleDirectionCommand = new MobileRelayCommand(ToggleDirection);
            // Each sort command goes through the navigation command factory and captures its own
            // sorting type.
            SortByRoiCommand = navigationCommandFactory.Create(() => SortStrategyProvidersAndClose(StrategyProvidersSortingType.Roi));
            SortByCopiersCommand = navigationCommandFactory.Create(() => SortStrategyProvidersAndClose(StrategyProvidersSortingType.Copiers));
            SortByCopyingCapitalCommand = navigationCommandFactory.Create(() => SortStrategyProvidersAndClose(StrategyProvidersSortingType.CopyingCapitals));
            CancelCommand = navigationCommandFactory.Create(Close);
        }

        [NotNull] public IMobileCommand CancelCommand { get; }
        [NotNull] public IMobileCommand ToggleDirectionCommand { get; }
        [NotNull] public IMobileCommand SortByRoiCommand { get; }
        [NotNull] public IMobileCommand SortByCopiersCommand { get; }
        [NotNull] public IMobileCommand SortByCopyingCapitalCommand { get; }
        public SortDirection SortDirection => _sortDirectionField.Value;
        public string AnalyticScreenId => "StrategyProvidersSortingDialog";

        private void SortStrategyProvidersAndClose(StrategyProvidersSortingType sortingType )
        {
            // The direction applied is the one toggled in this dialog: starting Ascending and
            // toggling once, choosing ROI stores ROI with Descending.
            Close();
            _filterSettings = _filterSettings.WithSorting(sortingType, SortDirection);
            _strategyProvidersFilterSettingsStorage.ApplySorting(_filterSettings);
        }

        private void Close()
        {
            _navigationService.Close(this);
        }

        public void Dispose()
        {
            CancelCommand.Dispose();
            ToggleDirectionCommand.Dispose();
            SortByRoiCommand.Dispose();
            SortByCopiersCommand.Dispose();
            SortByCopyingCapitalCommand.Dispose();
        }

        private void ToggleDirection()
        {
            // Flips Ascending to Descending; any value other than Ascending becomes Ascending.
            var newDirection = SortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            _filterSettings = _filterSettings.WithSortingDirection(newDirection);
            // Re-evaluates the calculated field so the bound SortDirection picks up the new
            // snapshot.
            _sortDirectionField.Refresh();
        }
    }
}
