/*
 * Add-indicator screen contract: a text filter with a clear command drives a flat filtered list,
 * while a grouped expandable list serves the unfiltered view. Each list has its own visibility
 * flag, and a loading flag sits alongside them.
 */
using Common.ViewModels;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IAddIndicatorViewModel : IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider
    {
        bool IsLoading { get; }
        string FilterText { get; set; }
        UIThreadCollection<IIndicatorItemViewModelBase> FilteredIndicators { get; }
        bool IsGroupedListVisible { get; }
        bool IsFilteredListVisible { get; }
        IExpandableCollectionAdapter GroupedIndicators { get; }
        IMobileCommand ClearFilterCommand { get; }
    }
}
