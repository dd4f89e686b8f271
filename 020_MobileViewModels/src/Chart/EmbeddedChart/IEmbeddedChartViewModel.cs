/*
 * Defines an embedded chart that exposes an inner chart view model and a ChartViewModelCreated
 * event. It offers commands to open the full-screen chart and to switch the time frame by short
 * tap or long tap. It also has a settable quick-switch command and a frame period view model.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using System;
using System.Windows.Input;

namespace Mobile.ViewModels.Chart.EmbeddedChart
{
    public interface IEmbeddedChartViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        event Action ChartViewModelCreated;
        IChartViewModel ChartViewModel { get; }
        ICommand ShowFullScreenChartCommand { get; }
        IMobileCommand SwitchTimeFrameShortTapCommand { get; }
        IMobileCommand SwitchTimeFrameLongTapCommand { get; }
        IChartFramePeriodViewModel ChartFramePeriodViewModel { get; }
        IMobileCommand QuickSwitchTimeFrameCommand { get; set; }
    }
}
