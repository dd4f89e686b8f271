using Core.Container;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.Chart
{
    /// <summary>
    /// Wraps the chart tutorial view model for display as a dialog. The close action handed to the
    /// tutorial factory closes this dialog through the navigation service, and Dispose passes
    /// disposal on to the tutorial.
    /// </summary>
    public sealed class ChartTutorialDialogFragmentViewModel : TabOrScreenViewModel, IChartTutorialDialogFragmentViewModel
    {
        public ChartTutorialDialogFragmentViewModel(
            IFactory<System.Action, IChartTutorialViewModel> chartTutorialViewModelFactory,
            INavigationService navigationService)
        {
            // The tutorial holds this closure, so it can close its own hosting dialog without any
            // reference to navigation.
            ChartTutorialViewModel = chartTutorialViewModelFactory.Create(() => navigationService.Close(this));
        }

        public string AnalyticScreenId => "ChartTutorialDialog";

        public IChartTutorialViewModel ChartTutorialViewModel { get; }


        public void Dispose()
        {
            ChartTutorialViewModel.Dispose();
        }
    }
}
