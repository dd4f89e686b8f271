/*
 * A single container-exported factory that wraps each chart context it is given in a new
 * ChartPositionFilter.
 */
using Core.Container.Attributes;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.Trades.Positions.Filter
{
    [Export(InstanceKind.Single, "Chart", typeof(IChartPositionFilterFactory))]
    public class ChartPositionFilterFactory : IChartPositionFilterFactory
    {
        public ChartPositionFilterFactory(IMainThreadChartSettingsService mainThreadChartSettingsService) { }

        /// <summary>
        /// Each call builds a new filter, so every chart context gets its own filter instance.
        /// </summary>
        public IRepositoryItemsFilter<IPosition> Create(IChartContext chartContext) => new ChartPositionFilter(chartContext);
    }
}
