/*
 * Creates indicator value view models for a panel title. It passes the panel's scale precision
 * source and the chart's current-bar service, so each value follows the panel's precision and the
 * selected bar.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Common.Domain.DataSeries;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    [Export(InstanceKind.Single, typeof(IIndicatorValueUIThreadViewModelFactory))]
    public class IndicatorValueUIThreadViewModelFactory : IIndicatorValueUIThreadViewModelFactory
    {
        /// <summary>
        /// Both dependencies are taken from the panel context at call time, so values created for
        /// different panels use their own panels' precision sources.
        /// </summary>
        public IIndicatorValueUIThreadViewModel Create(IUIThreadLine line, IndicatorDataSeries dataSeries,
            IPanelContext panelContext)
        {
            var scalePrecisionValueSource = panelContext.ScalePrecisionValueSource;
            var currentBarUIThreadService = panelContext.ChartContext.CurrentBarUIThreadService;
            return new IndicatorValueUIThreadViewModel(line, dataSeries, scalePrecisionValueSource,
                currentBarUIThreadService);
        }
    }
}
