/*
 * Defines the position tools panel, with a navigation command for editing, plain commands to
 * double, reverse and close the position, and the shared main-thread colors.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartPositionToolsPanelViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        INavigationCommand EditCommand { get; }
        IMobileCommand DoubleCommand { get; }
        IMobileCommand ReverseCommand { get; }
        IMobileCommand CloseCommand { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
