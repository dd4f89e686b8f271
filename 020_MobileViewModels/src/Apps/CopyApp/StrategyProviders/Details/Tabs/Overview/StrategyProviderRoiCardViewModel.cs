/*
 * Backs the ROI card of a strategy provider, exposing the provider's all-time ROI, a ROI chart
 * with axes, and a list of selectable ROI periods. The chart is created with the period stored in
 * the strategy providers filter settings, and the selected list option starts as the option
 * matching that chart period. Picking another option, or a change in the stored filter settings,
 * writes the new period into the chart. Dispose removes the settings subscription and disposes the
 * chart and the selection field.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Common.Domain.Extensions;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Export(InstanceKind.PerDependency, typeof(IStrategyProviderRoiCardViewModel))]
    public class StrategyProviderRoiCardViewModel : ViewModel, IStrategyProviderRoiCardViewModel
    {
        /// <summary>
        /// Null for a disabled provider; otherwise the all-time value read from the provider
        /// details.
        /// </summary>
        private readonly ICalculatedField<decimal?> _providerAllTimeRoiField;

        /// <summary>
        /// Holds the selected period option; its change callback pushes the new period into the
        /// chart.
        /// </summary>
        private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<StrategyRoiPeriod>>
            _selectedStatisticPeriodField;

        private readonly IStrategyProviderContext _strategyProviderContext;
        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;

        public StrategyProviderRoiCardViewModel(IStrategyProviderContext strategyProviderContext,
            IRoiChartViewModelFactory roiChartViewModelFactory,
            IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage)
        {
            _strategyProviderContext = strategyProviderContext;
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;

            // Built before the selection field, which looks up its initial option in this list.
            StatisticPeriodsList = CreateStatisticPeriodsList();

            // The chart's starting period comes from the stored filter settings, not from a
            // selected option.
            RoiChartViewModel = roiChartViewModelFactory.CreateStrategyProviderRoiChartWithAxisViewModel(
                strategyProviderContext.StrategyProvider, GetStatisticPeriod());

            _providerAllTimeRoiField = CalculatedFields.CreateCalculatedField(this, nameof(AllTimeRoi),
                CalculateAllTimeRoi);
            // SingleOrDefault yields null when no option matches the chart's period, and the
            // callback below skips a null value.
            _selectedStatisticPeriodField = MobileThreadSafeFields.CreateMutable(
                this,
                StatisticPeriodsList.SingleOrDefault(x => x.Value == RoiChartViewModel.StrategyRoiPeriod),
                value =>
                {
                    // A null selection leaves the chart's period unchanged.
                    if (value == null)
                    {
                        return;
                    }

                    RoiChartViewModel.StrategyRoiPeriod = value.Value;
                });

            // Keeps the chart in step with later filter changes; the handler is removed in
            // Dispose.
            _strategyProvidersFilterSettingsStorage.SettingsChanged +=
                OnStrategyProvidersFilterSettingsStorageSettingsChanged;
        }

        public IRoiChartWithAxesViewModel RoiChartViewModel { get; }

        public decimal? AllTimeRoi => _providerAllTimeRoiField.Value;

        public IListOptionViewModelWithValue<StrategyRoiPeriod> SelectedStatisticPeriod
        {
            get => _selectedStatisticPeriodField.Get();
            set => _selectedStatisticPeriodField.Set(value);
        }

        public ObservableCollection<IListOptionViewModelWithValue<StrategyRoiPeriod>> StatisticPeriodsList { get; }

        /// <summary>
        /// Lists every enum value with the default value moved to the end: for values declared as D
        /// (the default), P and Q, the order is P, Q, D. Each option pairs the short display name
        /// with its period.
        /// </summary>
        private static ObservableCollection<IListOptionViewModelWithValue<StrategyRoiPeriod>>
            CreateStatisticPeriodsList() =>
            new ObservableCollection<IListOptionViewModelWithValue<StrategyRoiPeriod>>(
                ((StrategyRoiPeriod[]) typeof(StrategyRoiPeriod).GetEnumValues()).Cast<StrategyRoiPeriod>()
                .Except(default(StrategyRoiPeriod)).Append(default(StrategyRoiPeriod))
                .Select(period =>
                    new ListOptionViewModelWithValue<StrategyRoiPeriod>(period.ToShortDisplayName(), period)).ToArray());

        /// <summary>
        /// A Disabled provider yields null; otherwise Details is passed through NotNull before its
        /// all-time ROI is read.
        /// </summary>
        private decimal? CalculateAllTimeRoi() => _strategyProviderContext.StrategyProvider.Status !=
                                                  StrategyProviderStatus.Disabled
            ? _strategyProviderContext.StrategyProvider.Details.NotNull().ProviderAllTimeTwroi
            : (decimal?) null;

        private StrategyRoiPeriod GetStatisticPeriod() =>
            _strategyProvidersFilterSettingsStorage.CurrentSettings.RoiPeriod;

        /// <summary>
        /// Updates the chart directly and leaves SelectedStatisticPeriod as it was.
        /// </summary>
        private void OnStrategyProvidersFilterSettingsStorageSettingsChanged()
        {
            RoiChartViewModel.StrategyRoiPeriod = GetStatisticPeriod();
        }

        public void Dispose()
        {
            // Removes the handler added in the constructor, then disposes the chart and the
            // selection field.
            _strategyProvidersFilterSettingsStorage.SettingsChanged -=
                OnStrategyProvidersFilterSettingsStorageSettingsChanged;
            RoiChartViewModel.Dispose();
            _selectedStatisticPeriodField.Dispose();
        }
    }
}
