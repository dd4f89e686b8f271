/*
 * Creates a chart's panels collection view model on the UI thread. It combines the chart context
 * and settings service supplied on each call with the main and indicator panel factories injected
 * once.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// A single shared instance. It keeps only the two panel factories, so one object can serve
    /// every chart.
    /// </summary>
    [Export(InstanceKind.Single, "Chart", typeof(Mobile.ViewModels.Chart.IPanelsCollectionViewModelFactory))]
    public class PanelsCollectionViewModelFactory : IPanelsCollectionViewModelFactory
    {
        private readonly IMainPanelViewModelFactory _mainPanelViewModelFactory;
        private readonly IIndicatorPanelViewModelFactory _indicatorPanelViewModelFactory;

        public PanelsCollectionViewModelFactory(
            IMainPanelViewModelFactory mainPanelViewModelFactory,
            IIndicatorPanelViewModelFactory indicatorPanelViewModelFactory)
        {
            _mainPanelViewModelFactory = mainPanelViewModelFactory;
            _indicatorPanelViewModelFactory = indicatorPanelViewModelFactory;
        }

        /// <summary>
        /// Must be called on the UI thread. Each call returns a new collection bound to the given
        /// context and settings.
        /// </summary>
        public IPanelsCollectionViewModel CreateForUiThread(IChartContext chartContext, IUIThreadChartSettingsService uiThreadChartSettingsService)
        {
            ThreadAssert.IsUI();

            var panelsCollectionViewModel =
                new PanelsCollectionViewModel(
                    chartContext,
                    _mainPanelViewModelFactory,
                    _indicatorPanelViewModelFactory,
                    uiThreadChartSettingsService);
            
            return panelsCollectionViewModel;
        }
    }
}
