/*
 * Defines the main tools panel of the full-screen chart, where each of seven tools gets a
 * short-tap command and a long-tap command. The seven tools are frame period, plot type,
 * indicator, order, drawing, crosshair and settings. The panel also exposes the current frame
 * period, plot type and selected sheet, along with the shared colors. Initialize takes the
 * full-screen chart parameters.
 */
using Common.Domain.ChartFrames;
using Common.ViewModels.Threading;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartMainToolsPanelViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IMobileCommand ChartFramePeriodShortTapCommand { get; }
        IMobileCommand ChartFramePeriodLongTapCommand { get; }
        IMobileCommand PlotTypeShortTapCommand { get; }
        IMobileCommand PlotTypeLongTapCommand { get; }
        IMobileCommand IndicatorShortTapCommand { get; }
        IMobileCommand IndicatorLongTapCommand { get; }
        IMobileCommand OrderShortTapCommand { get; }
        IMobileCommand OrderLongTapCommand { get; }
        IMobileCommand DrawingShortTapCommand { get; }
        IMobileCommand DrawingLongTapCommand { get; }
        IMobileCommand CrosshairShortTapCommand { get; }
        IMobileCommand CrosshairLongTapCommand { get; }
        IMobileCommand SettingsShortTapCommand { get; }
        IMobileCommand SettingsLongTapCommand { get; }
        ChartFramePeriod ChartFramePeriod { get; }
        ChartPlotType ChartPlotType { get; }
        /// <summary>
        /// Uses the same SelectedSheet values that the chart sheet view model reports.
        /// </summary>
        SelectedSheet SelectedSheet { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        void Initialize(FullScreenChartViewModelParameters fullScreenChartViewModelParameters);
    }
}
