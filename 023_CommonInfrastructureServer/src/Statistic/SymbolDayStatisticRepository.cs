/*
 * Serves daily trade statistics for one symbol by merging a file cache, which holds records for
 * all symbols, with a server request for the recent part of the range. GetStatisticAsync loads the
 * cache and starts the request range at the last cached record's date. It asks the server through
 * a throttled communicator, replaces cached records from the server's earliest date on, saves the
 * result back, then filters by symbol and translates. After a successful save, _isCacheActual lets
 * later calls skip the server. That flag is cleared when the Ready event fires or new deals
 * arrive, and a reset counter catches resets that happen during the awaits.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Time;
using Common.Domain.Trading.Deals;
using Common.Infrastructure.Server.Repositories.Caching;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Statistic
{
	[Export(InstanceKind.Single, typeof(ISymbolDayStatisticRepository))]
	public class SymbolDayStatisticRepository : ReadyStatusWrapper, ISymbolDayStatisticRepository
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolDayStatisticRepository");
		/// <summary>
		/// Passed to the throttled communicator as its timer interval, so requests arriving in
		/// quick succession are batched into one server call.
		/// </summary>
		private const int MinimumIntervalBetweenReqInSeconds = 1;

		private readonly IFileCacheServiceFactory<ProtoCalculateTradeStatistics> _cacheServiceFactory;
		private readonly ILightDealRepository _lightDealRepository;
		private readonly ISymbolDayStatisticTranslator _symbolDayStatisticTranslator;
		private readonly ITimeLimitedServerCommunicator _timeLimitedServerCommunicator;
		private readonly ITradeStatisticCacheFolderPathService _tradeStatisticCacheFolderPathService;
		/// <summary>
		/// While true, GetAllSymbolsStatisticFromServer returns an empty array and the cache alone
		/// is used. It is set only by a successful save and cleared by ResetCacheStatus.
		/// </summary>
		private bool _isCacheActual;
		/// <summary>
		/// Incremented on every cache status reset, so a save can tell that a reset happened meanwhile.
		/// </summary>
		private int _cacheResetCount;

		public SymbolDayStatisticRepository(IServerCommunicator serverCommunicator, ILightDealRepository lightDealRepository,
			ITimeLimitedServerCommunicatorFactory timeLimitedServerCommunicatorFactory,
			ITradeStatisticCacheFolderPathService tradeStatisticCacheFolderPathService,
			IFileCacheServiceFactory<ProtoCalculateTradeStatistics> cacheServiceFactory,
			ISymbolDayStatisticTranslator symbolDayStatisticTranslator)
			: base(serverCommunicator)
		{
			_lightDealRepository = lightDealRepository;
			_tradeStatisticCacheFolderPathService = tradeStatisticCacheFolderPathService;
			_cacheServiceFactory = cacheServiceFactory;
			_symbolDayStatisticTranslator = symbolDayStatisticTranslator;

			_timeLimitedServerCommunicator = timeLimitedServerCommunicatorFactory.Create(serverCommunicator,
				MinimumIntervalBetweenReqInSeconds);
			// Both subscriptions are removed in Dispose.
			Ready += ResetCacheStatus;
			_lightDealRepository.Items.ItemsAdded += OnDealsAdded;
		}

		public async Task<ISymbolDayStatistic[]> GetStatisticAsync(IPeriod period, long symbolId,
			IPublicCancellationToken cancellationToken)
		{
			// Snapshot taken before the awaits. If ResetCacheStatus runs while this call is
			// suspended, the counter differs after the save.
			var cacheResetCount = _cacheResetCount;
			var fileCacheService = _cacheServiceFactory.Create(
				_tradeStatisticCacheFolderPathService.GetOrCreateStatisticCacheFolder());

			var allSymbolsStatisticsFromCache = await LoadAllSymbolsStatisticsFromCache(fileCacheService);

			// With a non-empty cache, the request starts at the last cached record's date, so that
			// day is fetched again. With an empty cache, it starts at the period start.
			var fromTimestamp = allSymbolsStatisticsFromCache.LastOrDefault()?.Date ?? period.FromTimestamp;
			// The end is the period's end date truncated to midnight, raised to fromTimestamp if
			// lower so the range is never inverted. For example, a last cached date of 10 March
			// and a period ending on 5 March give from = to = 10 March.
			var toTimestamp = Math.Max(period.ToDate.Date.GetTotalMillisecondsFrom1970(), fromTimestamp);

			var statisticsFromServer = await GetAllSymbolsStatisticFromServer(fromTimestamp, toTimestamp, cancellationToken);
			// Null means the server request failed. The caller gets null and the cache is left
			// untouched.
			if (statisticsFromServer == null)
			{
				return null;
			}

			var allSymbolsStatistics = CombineStatistics(allSymbolsStatisticsFromCache, statisticsFromServer);

			// SaveToCache sets _isCacheActual to true, which would hide a reset that happened
			// during the awaits. The counter check below undoes that, so the next call goes to the
			// server again.
			SaveToCache(fileCacheService, allSymbolsStatistics);
			if (cacheResetCount != _cacheResetCount)
			{
				_isCacheActual = false;
			}

			// Filtering happens only here because the cache stores every symbol. The blank record
			// with SymbolId 0 drops out unless symbol 0 is requested.
			var statisticsBySymbol = allSymbolsStatistics.Where(record => record.SymbolId == symbolId).ToArray();
			return _symbolDayStatisticTranslator.ToDomain(statisticsBySymbol).ToArray();
		}

		private static async Task<ProtoCalculateTradeStatistics[]> LoadAllSymbolsStatisticsFromCache(
			IFileCacheService<ProtoCalculateTradeStatistics> fileCacheService)
		{
			var allSymbolsStatisticsFromCache = (await fileCacheService.LoadAsTask()).ToArray();
			LogStatistics("cache", allSymbolsStatisticsFromCache);

			return allSymbolsStatisticsFromCache;
		}

		private async Task<ProtoCalculateTradeStatistics[]?> GetAllSymbolsStatisticFromServer(long fromTimestamp,
			long toTimestamp, IPublicCancellationToken cancellationToken)
		{
			// An empty array makes CombineStatistics return the whole cache unchanged.
			if (_isCacheActual)
			{
				_logger.Info("Use statistics only from cache");
				return new ProtoCalculateTradeStatistics[0];
			}

			var statisticsRequest = new ProtoCalculateTradeStatisticsReq
			{
				FromDate = fromTimestamp,
				ToDate = toTimestamp
			};

			// The communicator may batch this request with others and answer them all with one
			// response.
			var statisticsResult = await _timeLimitedServerCommunicator
										.SendRequest(statisticsRequest, cancellationToken)
										.AsTaskWithoutException();
			if (!statisticsResult.Succeed)
			{
				return null;
			}

			var statisticsFromServer = statisticsResult.StatisticsRes.Statistic;
			LogStatistics("server", statisticsFromServer);

			// Appended after the server records, so the saved cache ends with it and the next
			// call's fromTimestamp advances to toTimestamp.
			AddBlankStatisticsIfNeeded(statisticsFromServer, toTimestamp);

			return statisticsFromServer.ToArray();
		}

		private static void AddBlankStatisticsIfNeeded(
			System.Collections.Generic.List<ProtoCalculateTradeStatistics> statisticsFromServer, long toTimestamp)
		{
			// A placeholder with SymbolId 0 dated toTimestamp is added when the server returned
			// nothing or nothing dated as late as toTimestamp. For example, records up to 8 March
			// with toTimestamp on 10 March get a blank record for 10 March.
			if (!statisticsFromServer.Any() || statisticsFromServer.Max(record => record.Date) < toTimestamp)
			{
				var bladeStatistics = new ProtoCalculateTradeStatistics
				{
					SymbolId = 0,
					Date = toTimestamp
				};
				statisticsFromServer.Add(bladeStatistics);
			}
		}

		/// <summary>
		/// Cached records dated before the server's earliest date are kept, and everything from
		/// that date on comes from the server. For example, cache days 1–5 and server days 5–7 give
		/// cache days 1–4 followed by server days 5–7. An empty server array keeps the cache as is.
		/// </summary>
		private static ProtoCalculateTradeStatistics[] CombineStatistics(
			ProtoCalculateTradeStatistics[] statisticsFromCache, ProtoCalculateTradeStatistics[] statisticsFromServer)
		{
			var minTimestampFromServer =
				!statisticsFromServer.Any() ? (long?)null : statisticsFromServer.Min(record => record.Date);

			return (minTimestampFromServer == null
					   ? statisticsFromCache
					   : statisticsFromCache.Where(record => record.Date < minTimestampFromServer))
				  .Concat(statisticsFromServer)
				  .ToArray();
		}

		private void SaveToCache(IFileCacheService<ProtoCalculateTradeStatistics> fileCacheService,
			ProtoCalculateTradeStatistics[] allSymbolsStatistics)
		{
			// A failed save is logged and not thrown, and _isCacheActual is not set, so the next
			// call contacts the server again.
			try
			{
				fileCacheService.Save(allSymbolsStatistics);
				_isCacheActual = true;
			}
			catch (Exception exception)
			{
				// A disk-full IOException is logged only as a warning; every other exception is
				// logged as an error.
				if (exception is IOException && exception.Message.Contains("Disk full"))
				{
					_logger.Warn(exception);
				}
				else
				{
					_logger.Error(exception);
				}
			}
		}

		private void OnDealsAdded(System.Collections.Generic.IReadOnlyCollection<IFrontendClosingLightDeal> newItems)
		{
			ResetCacheStatus();
		}

		private void ResetCacheStatus()
		{
			_isCacheActual = false;
			// GetStatisticAsync compares this counter against its snapshot.
			_cacheResetCount++;
		}

		private static void LogStatistics(string source, System.Collections.Generic.IEnumerable<ProtoCalculateTradeStatistics> statistics)
		{
			// Millisecond dates are converted to DateTime so the log is readable.
			var printAbleStatistics =
					statistics
						.Select(s => new {s.SymbolId, Date = s.Date.GetDateTimeFromMilliseconds()})
						.ToList();
			_logger.Info($"Statistics from {source}: [{printAbleStatistics.Count}][{string.Join(", ", printAbleStatistics)}]");
		}

		public override void Dispose()
		{
			_lightDealRepository.Items.ItemsAdded -= OnDealsAdded;
			Ready -= ResetCacheStatus;
			base.Dispose();
		}
	}
}
