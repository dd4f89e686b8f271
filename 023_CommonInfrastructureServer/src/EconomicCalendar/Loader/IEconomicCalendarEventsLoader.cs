/*
 * Declares an asynchronous, cancellable load of economic calendar events for a time interval and a
 * set of asset names. It also reports readiness through the inherited status interface.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar.TimeFilter;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.EconomicCalendar.Loader
{
    public interface IEconomicCalendarEventsLoader : IReadyStatusProviderExtended
    {
        Task<LoadingEconomicCalendarEventsResult> LoadAsync(DateTimeInterval interval, IEnumerable<string> assetNames,
            IPublicCancellationToken cancellationToken);
    }
}
