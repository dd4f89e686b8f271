/*
 * Declares an asynchronous, cancellable fetch of economic calendar results for a time interval. A
 * boolean flag lets the caller say whether a cached copy may be looked for.
 */
using System.Threading.Tasks;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.TimeFilter;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    public interface IAssetEconomicCalendarCachingRepository
    {
        Task<LoadingEconomicCalendarResult> GetAsync(DateTimeInterval interval, bool tryFindInCache,
            IPublicCancellationToken cancellationToken);
    }
}
