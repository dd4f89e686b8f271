/*
 * Defines the crosshair tools panel: commands to turn the crosshair off and to turn distance
 * measuring on or off, and an IsDistanceMeasureActive flag. It also exposes the period distance
 * text, the pips-or-points text and the shared colors.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartCrosshairToolsPanelViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IMobileCommand TurnOffCommand { get; }
        IMobileCommand TurnOnDistanceMeasureCommand { get; }
        IMobileCommand TurnOffDistanceMeasureCommand { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        Boolean IsDistanceMeasureActive { get; }
        String PeriodDistanceString { get; }
        String PipsOrPointsString { get; }
    }
}
