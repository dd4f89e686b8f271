/*
 * Groups the four tool panels of the full-screen chart: crosshair, main, position and order. These
 * match the four SelectedToolsPanel values, and SelectedToolsPanel reports which one is chosen.
 * The group also exposes the shared main-thread chart colors, and Initialize takes the full-screen
 * chart parameters.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartToolsPanelViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        SelectedToolsPanel SelectedToolsPanel { get; }
        IChartCrosshairToolsPanelViewModel ChartCrosshairToolsPanelViewModel { get; }
        IChartMainToolsPanelViewModel ChartMainToolsPanelViewModel { get; }
        IChartPositionToolsPanelViewModel ChartPositionToolsPanelViewModel { get; }
        IChartOrderToolsPanelViewModel ChartOrderToolsPanelViewModel { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        void Initialize(FullScreenChartViewModelParameters fullScreenChartViewModelParameters);
    }
}
