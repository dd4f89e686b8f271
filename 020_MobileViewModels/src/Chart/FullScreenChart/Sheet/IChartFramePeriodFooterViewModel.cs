/*
 * A frame period entry shown as the footer of the list, with a navigation command for clicks and
 * the shared main-thread chart colors.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodFooterViewModel : IChartFramePeriodViewModelBase, IViewModelWithRaisePropertyChanged, IDisposable
    {
        INavigationCommand ClickCommand { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
