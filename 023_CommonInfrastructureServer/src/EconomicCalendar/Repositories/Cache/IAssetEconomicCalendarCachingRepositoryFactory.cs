/*
 * Creates a caching repository for an asset name and a validity span, and also reports readiness.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    public interface IAssetEconomicCalendarCachingRepositoryFactory : IReadyStatusProviderExtended
    {
        IAssetEconomicCalendarCachingRepository Create(string assetName, TimeSpan cacheValidityTimeSpan);
    }
}
