using System.Linq;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.Droid.ViewModels.Chart
{
    /// <summary>
    /// A navigation command that chooses its target when it runs. It opens the favorites dialog if
    /// any favorite periods are stored, otherwise the tabbed period selector. The favorites are
    /// checked at each execution, not at construction.
    /// </summary>
    public sealed class ShowFavoriteChartFramesDialogCommand : NavigationCommand, IShowFavoriteChartFramesDialogCommand
    {
        public ShowFavoriteChartFramesDialogCommand(IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService, INavigationService navigationService) : base(() =>
                navigationService.Push(favoriteChartFramePeriodPersistenceService.Items.Any()
                        ? typeof(ShowFavoriteChartFramePeriodsDialogFragmentViewModel)
                        : typeof(PeriodSelectorTabbedViewModel), null),
            uiBackStackMainThreadEventSource, navigationService)
        {
        }
    }
}
