/*
 * ROI card for a follower: an ROI chart with axes, a thread-safe nullable all-time ROI, and a
 * period picker built from an observable list of options.
 */
using System;
using System.Collections.ObjectModel;
using Common.ViewModels.Threading;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard
{
    public interface IFollowerRoiCardViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IRoiChartWithAxesViewModel RoiChartViewModel { get; }
        IThreadSafeValueSourceViewModel<decimal?> AllTimeRoiViewModel { get; }
        /// <summary>
        /// Settable selection drawn from StatisticPeriodsList; each option carries a
        /// StrategyRoiPeriod value.
        /// </summary>
        IListOptionViewModelWithValue<StrategyRoiPeriod> SelectedStatisticPeriod { get; set; }
        ObservableCollection<IListOptionViewModelWithValue<StrategyRoiPeriod>> StatisticPeriodsList { get; }
    }
}
