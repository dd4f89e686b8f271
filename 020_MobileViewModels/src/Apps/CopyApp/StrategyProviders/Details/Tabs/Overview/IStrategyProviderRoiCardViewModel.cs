/*
 * ROI card contract: a chart, the all-time ROI as a nullable decimal, and a period picker whose
 * options wrap StrategyRoiPeriod values.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Common.ViewModels.Threading;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderRoiCardViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        IRoiChartWithAxesViewModel RoiChartViewModel { get; }
        decimal? AllTimeRoi { get; }
        /// <summary>
        /// This is the only settable member, so a picker bound to StatisticPeriodsList can write
        /// the user's choice back here.
        /// </summary>
        IListOptionViewModelWithValue<StrategyRoiPeriod> SelectedStatisticPeriod { get; set; }
        ObservableCollection<IListOptionViewModelWithValue<StrategyRoiPeriod>> StatisticPeriodsList { get; }
    }
}
