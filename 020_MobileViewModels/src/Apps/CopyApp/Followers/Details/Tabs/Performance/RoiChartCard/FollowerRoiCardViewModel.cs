/*
 * Backs the follower ROI card: a chart with axes, an all-time ROI value, and a period picker. The
 * picker list holds every StrategyRoiPeriod, with All moved to the end. Its first selection is the
 * option that matches the chart's current period. Choosing a period writes it to the chart. The
 * card disposes the chart, the ROI view model and the selection field.
 */
using System;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard
{
    [Export(InstanceKind.PerDependency, typeof(IFollowerRoiCardViewModel))]
    public class FollowerRoiCardViewModel : ViewModel, IFollowerRoiCardViewModel
    {
        private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<StrategyRoiPeriod>?>
            _selectedStatisticPeriodField;

        public FollowerRoiCardViewModel(IFollowerContext followerContext,
            IFollowerAllTimeRoiValueSourceFactory followerAllTimeRoiValueSourceFactory,
            IRoiChartViewModelFactory roiChartViewModelFactory)
        {
            // Built first because the selection field below searches this list for its initial
            // value.
            StatisticPeriodsList = CreateStatisticPeriodsList();
            RoiChartViewModel = roiChartViewModelFactory.CreateFollowerRoiChartWithAxisViewModel(followerContext
                .Follower);
            AllTimeRoiViewModel = followerAllTimeRoiValueSourceFactory
                .Create(followerContext.Follower)
                .ToThreadSafeViewModel();

            // The lambda runs when a value is set and pushes the chosen period into the chart. A
            // null selection leaves the chart's period as it was.
            _selectedStatisticPeriodField =
                MobileThreadSafeFields.CreateMutable<IListOptionViewModelWithValue<StrategyRoiPeriod>?>(this,
                    StatisticPeriodsList
                        .SingleOrDefault(x => x.Value == RoiChartViewModel.StrategyRoiPeriod), value =>
                    {
                        if (value is null)
                        {
                            return;
                        }

                        RoiChartViewModel.StrategyRoiPeriod = value.Value;
                    });
        }

        public IRoiChartWithAxesViewModel RoiChartViewModel { get; }
        public IThreadSafeValueSourceViewModel<decimal?> AllTimeRoiViewModel { get; }

        public IListOptionViewModelWithValue<StrategyRoiPeriod>? SelectedStatisticPeriod
        {
            get => _selectedStatisticPeriodField.Get();
            set => _selectedStatisticPeriodField.Set(value);
        }

        public ObservableCollection<IListOptionViewModelWithValue<StrategyRoiPeriod>> StatisticPeriodsList { get; }

        /// <inheritdoc />
        public void Dispose()
        {
            RoiChartViewModel.Dispose();
            AllTimeRoiViewModel.Dispose();
            _selectedStatisticPeriodField.Dispose();
        }

        /// <summary>
        /// Example: for enum values A, All, B, the list becomes A, B, All. Each option shows the
        /// short display name and carries the enum value.
        /// </summary>
        private static ObservableCollection<IListOptionViewModelWithValue<StrategyRoiPeriod>>
            CreateStatisticPeriodsList() => new ObservableCollection<IListOptionViewModelWithValue<StrategyRoiPeriod>>(
                Enum.GetValues(typeof(StrategyRoiPeriod))
                    .Cast<StrategyRoiPeriod>()
                    .Except(StrategyRoiPeriod.All)
                    .Append(StrategyRoiPeriod.All)
                    .Select(period => new ListOptionViewModelWithValue<StrategyRoiPeriod>(
                        period.ToShortDisplayName(), period))
                    .ToArray());
    }
}
