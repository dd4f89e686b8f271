/*
 * Builds the list of tutorial slides, typed as tab view models.
 */
using Mobile.ViewModels.Tabs;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartTutorialSlideViewModelListFactory
    {
        List<ITabViewModel> Create();
    }
}
