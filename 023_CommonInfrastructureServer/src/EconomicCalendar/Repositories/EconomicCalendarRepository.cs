/*
 * Answers economic calendar queries for a base and quote asset, or for one asset, through one
 * caching repository per asset name. These are created on first use and kept in a dictionary. Pair
 * queries load both assets concurrently, concatenate their events and keep the earlier expiration
 * time. Filter queries first turn the filter into a UTC interval. When the ready state changes,
 * the dictionary is cleared, so every per-asset cache is dropped and rebuilt on the next request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.EconomicCalendar.TimeFilter;
using Common.Domain.Promises;
using Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.EconomicCalendar.Repositories
{
    [Export(InstanceKind.Single, typeof(IEconomicCalendarRepository))]
    public class EconomicCalendarRepository : ReadyStatusWrapper, IEconomicCalendarRepository
    {
        private readonly IDateTimeFilterToIntervalService _dateTimeFilterToIntervalService;
        private readonly IAssetEconomicCalendarCachingRepositoryFactory _economicCalendarCachingRepositoryFactory;
        /// <summary>
        /// Keyed by asset name, filled by GetRepository and emptied in
        /// OnBeforeIsReadyChangedRaised.
        /// </summary>
        private readonly Dictionary<string, IAssetEconomicCalendarCachingRepository> _cachingRepositories = new Dictionary<string, IAssetEconomicCalendarCachingRepository>();

        public EconomicCalendarRepository(
            IDateTimeFilterToIntervalService dateTimeFilterToIntervalService, 
            IAssetEconomicCalendarCachingRepositoryFactory economicCalendarCachingRepositoryFactory)
            : base(economicCalendarCachingRepositoryFactory, dateTimeFilterToIntervalService)
        {
            _economicCalendarCachingRepositoryFactory = economicCalendarCachingRepositoryFactory;
            _dateTimeFilterToIntervalService = dateTimeFilterToIntervalService;
        }

        public async Task<LoadingEconomicCalendarResult> GetAsync(
            string baseAssetName,
            string quoteAssetName, 
            DateTimeInterval interval, 
            bool useCache, 
            IPublicCancellationToken cancellationToken)
        {
            // Both requests start before either is awaited, so the two loads run concurrently.
            var baseReposeTask = GetRepository(baseAssetName).GetAsync(interval, useCache, cancellationToken);
            var quoteTask = GetRepository(quoteAssetName).GetAsync(interval, useCache, cancellationToken);
            
            var baseResult = await baseReposeTask;
            var quoteResult = await quoteTask;

            // If either asset fails, the call fails; no partial result is returned.
            if (!baseResult.Succeed || !quoteResult.Succeed)
            {
                return LoadingEconomicCalendarResult.CreateFailure();
            }
            
            var events = baseResult.Events.ConcatArrays(quoteResult.Events);
            // Keeps the earlier expiration. If base data expires at 10:10 and quote data at 10:05,
            // the result expires at 10:05.
            var expirationDateTime = baseResult.ExpirationDateTime.Min(quoteResult.ExpirationDateTime);

            return LoadingEconomicCalendarResult.CreateSuccess(events, expirationDateTime);
        }

        public async Task<LoadingEconomicCalendarResult> GetAsync(
            string baseAssetName,
            string quoteAssetName, 
            DateTimeFilter filter, 
            bool useCache, 
            IPublicCancellationToken  cancellationToken)
        {
            // Guards GetInterval, which throws when the time service is not ready, and turns that
            // case into a failure result.
            if (!IsReady)
            {
                return LoadingEconomicCalendarResult.CreateFailure();
            }
                
            var interval = _dateTimeFilterToIntervalService.GetInterval(filter);
            return await GetAsync(baseAssetName, quoteAssetName, interval, useCache, cancellationToken);
        }
        
        public async Task<GetEconomicEventByIdPromiseResult> GetByIdAsync(
            string asset,
            string newsInfoId,
            DateTime date, 
            bool useCache, 
            IPublicCancellationToken cancellationToken)
        {
            // Queries a zero-length interval at the given date. The per-asset repository may load
            // a wider range but filters back to this one.
            var result = await GetRepository(asset).GetAsync(
                new DateTimeInterval(date, date), 
                useCache, 
                cancellationToken);

            if (!result.Succeed)
            {
                return GetEconomicEventByIdPromiseResult.CreateFailure();
            }

            // If no event has this id, the result is still a success, carrying null.
            var economicEventInfo = result.Events.FirstOrDefault(e => e.Id == newsInfoId);
                
            return GetEconomicEventByIdPromiseResult.CreateSuccess(economicEventInfo);
        }

        /// <summary>
        /// The repositories are cleared before the base raises the change, so handlers of the event
        /// already see an empty cache.
        /// </summary>
        protected override void OnBeforeIsReadyChangedRaised()
        {
            _cachingRepositories.Clear();
            base.OnBeforeIsReadyChangedRaised();
        }

        private IAssetEconomicCalendarCachingRepository GetRepository(string baseAssetName)
        {
            // Passes CreateCachingRepository as the factory for asset names not yet in the
            // dictionary.
            return _cachingRepositories.GetOrCreateItem(baseAssetName, CreateCachingRepository);
        }

        private IAssetEconomicCalendarCachingRepository CreateCachingRepository(string assetName)
        {
            // Every per-asset repository uses the ten-minute CacheValidityInterval.
            return _economicCalendarCachingRepositoryFactory.Create(assetName, EconomicCalendarConstants.CacheValidityInterval);
        }
    }
}
