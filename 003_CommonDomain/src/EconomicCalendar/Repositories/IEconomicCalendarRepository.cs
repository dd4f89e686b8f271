/*
 * Loads economic calendar data for a base and quote asset pair over either an explicit interval or
 * a preset filter, and fetches single events by id. Every call is asynchronous, takes a
 * cancellation token and has a useCache flag.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar.TimeFilter;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.EconomicCalendar.Repositories
{
	public interface IEconomicCalendarRepository : IReadyStatusProviderExtended
	{
		Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, DateTimeInterval interval, bool useCache,
			IPublicCancellationToken cancellationToken);

		Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, DateTimeFilter filter, bool useCache,
			IPublicCancellationToken cancellationToken);

		/// <summary>
		/// Unlike the range queries, this takes a single asset and a date alongside the event id.
		/// </summary>
		Task<GetEconomicEventByIdPromiseResult> GetByIdAsync(string asset, string newsInfoId, System.DateTime date, bool useCache, IPublicCancellationToken cancellationToken);
    }
}
