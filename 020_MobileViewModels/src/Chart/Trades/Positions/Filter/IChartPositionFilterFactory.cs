/*
 * Creates a repository items filter for positions from a chart's context, choosing which positions
 * that chart shows.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.Positions.Filter
{
	public interface IChartPositionFilterFactory
	{
		IRepositoryItemsFilter<IPosition> Create(IChartContext chartContext);
	}
}
