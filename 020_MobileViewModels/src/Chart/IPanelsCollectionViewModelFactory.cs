/*
 * Builds the panels collection of a chart for the UI thread from its context and chart settings
 * service.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart
{
    public interface IPanelsCollectionViewModelFactory
    {
        IPanelsCollectionViewModel CreateForUiThread(IChartContext chartContext, IUIThreadChartSettingsService uiThreadChartSettingsService);
    }
}
