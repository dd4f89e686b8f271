/*
 * Creates indicator panel view models by passing the chart context and the UI-thread settings
 * service straight to a delegate supplied through the constructor. A single instance of the
 * factory is registered for the Chart scope.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.Panels
{
    [Export(InstanceKind.Single, "Chart", typeof(global::Mobile.ViewModels.Chart.Panels.IIndicatorPanelViewModelFactory))]
    public class IndicatorPanelViewModelFactory : IIndicatorPanelViewModelFactory
    {
        private readonly Func<IChartContext, IUIThreadChartSettingsService, IIndicatorPanelViewModel> _factory;

        public IndicatorPanelViewModelFactory(Func<IChartContext, IUIThreadChartSettingsService, IIndicatorPanelViewModel> factory)
        {
            _factory = factory;
        }

        public IIndicatorPanelViewModel Create(IChartContext chartContext, IUIThreadChartSettingsService uiThreadChartSettingsService)
        {
            // The delegate is invoked on every call, so whether a fresh view model comes back
            // depends on that delegate.
            return _factory.Invoke(chartContext, uiThreadChartSettingsService);
        }
    }
}
