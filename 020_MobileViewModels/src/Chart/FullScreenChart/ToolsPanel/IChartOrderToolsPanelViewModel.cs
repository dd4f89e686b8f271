/*
 * Defines the order tools panel, with a navigation command to edit the order, a cancel command and
 * the shared main-thread colors.
 */
using System;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartOrderToolsPanelViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        INavigationCommand EditCommand { get; }
        IMobileCommand CancelCommand { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
