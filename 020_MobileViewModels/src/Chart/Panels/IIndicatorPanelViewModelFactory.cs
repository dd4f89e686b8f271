/*
 * Creates an indicator panel view model from a chart context and the UI-thread chart settings
 * service.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IIndicatorPanelViewModelFactory
    {
        IIndicatorPanelViewModel Create(IChartContext chartContext,
                                        IUIThreadChartSettingsService uiThreadChartSettingsService);
    }
}
