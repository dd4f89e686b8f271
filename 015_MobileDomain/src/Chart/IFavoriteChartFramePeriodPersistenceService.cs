/*
 * Keeps favorite chart frame periods as repository items. AddFavorite and RemoveFavorite change
 * the set one period at a time.
 */
using Common.Domain.ChartFrames;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Chart
{
	public interface IFavoriteChartFramePeriodPersistenceService
	{
		IRepositoryItems<ChartFramePeriod> Items { get; }

		void AddFavorite(ChartFramePeriod chartFramePeriod);
		void RemoveFavorite(ChartFramePeriod chartFramePeriod);
	}
}
