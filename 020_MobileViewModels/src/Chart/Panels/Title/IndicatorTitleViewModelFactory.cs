/*
 * Builds indicator title view models on demand. Each created object subscribes to its indicator's
 * parameter updates, so whoever receives one must Dispose it to release that subscription and its
 * value view models.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Indicators;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.IndicatorList;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    /// <summary>
    /// Single instance that holds the shared formatter and value factory, and builds a new title view for
    /// each panel and indicator pair.
    /// </summary>
    [Export(InstanceKind.Single, "Chart", typeof(IIndicatorTitleViewModelFactory))]
    public class IndicatorTitleViewModelFactory : IIndicatorTitleViewModelFactory
    {
        private readonly IIndicatorValueUIThreadViewModelFactory _indicatorValueUIThreadViewModelFactory;
        private readonly IParametersFormatter _parametersFormatter;

        public IndicatorTitleViewModelFactory(
            IParametersFormatter parametersFormatter,
            IIndicatorValueUIThreadViewModelFactory indicatorValueUIThreadViewModelFactory)
        {
            _parametersFormatter = parametersFormatter;
            _indicatorValueUIThreadViewModelFactory = indicatorValueUIThreadViewModelFactory;
        }

        /// <summary>
        /// Nothing is cached: each call returns a fresh IndicatorTitleViewModel, so two calls for
        /// the same panel and indicator create two independent subscriptions.
        /// </summary>
        public IIndicatorTitleViewModel Create(
            IPanelContext panelContext,
            IUIThreadIndicatorInstance uiThreadIndicatorInstance) =>
            new IndicatorTitleViewModel(
                panelContext,
                uiThreadIndicatorInstance,
                _parametersFormatter,
                _indicatorValueUIThreadViewModelFactory);
    }
}
