/*
 * Full-screen chart options page that takes a list parameter, can be initialized and exposes the
 * option list view model.
 */
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionsPageViewModel : IFullScreenViewModelWithParameter<ChartOptionListViewModelParameter>,
                                                  IInitializableViewModel
    {
        IChartOptionListViewModel ChartOptionListViewModel { get; }
    }
}
