/*
 * Defines the frame period sheet: a UI-thread collection of frame period entries and a settable
 * selected item. The selected item is typed only as a view model that raises property changes, and
 * the sheet also exposes the shared colors.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Collections;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodSheetViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        UIThreadCollection<IChartFramePeriodViewModelBase> Items { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        IViewModelWithRaisePropertyChanged SelectedItem { get; set; }
    }
}
