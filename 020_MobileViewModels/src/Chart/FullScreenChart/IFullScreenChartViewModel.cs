/*
 * Defines the full-screen chart screen, which is created with FullScreenChartViewModelParameters
 * and can be navigated to. It exposes the chart, a thread-safe connection status value, a back
 * command, and the tools panel and sheet view models.
 */
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main.ConnectionStatus;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IFullScreenChartViewModel : IFullScreenViewModelWithParameter<FullScreenChartViewModelParameters>, INavigatableViewModel
    {
        IChartViewModel ChartViewModel { get; }
        IThreadSafeValueSourceViewModel<ConnectionStatusType> ConnectionStatusViewModel { get; }
        IMobileCommand BackCommand { get; }

        IChartToolsPanelViewModel ChartToolsPanelViewModel { get; }
        IChartSheetViewModel ChartSheetViewModel { get; }
    }
}
