/*
 * Creates the main panel view model from a chart context.
 */
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IMainPanelViewModelFactory
    {
        IMainPanelViewModel Create(IChartContext chartContext);
    }
}
