/*
 * Holds one chart-source origin per symbol name and frame period, creating and initializing it on
 * the first token request. Symbol names are matched ignoring case. Live quotes and time bars from
 * the live data provider are passed to the matching origins. When an origin reports revoked
 * tokens, an unload is scheduled, and the scheduler's later unload attempt disposes the origin
 * only if it has no active tokens again. All iteration goes through snapshots, so origins may be
 * added or removed while handlers run.
 */
using Common.Domain.ChartFrames;
using Common.Domain.Chart;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartSource;
using Common.Infrastructure.Server.ChartSource.Cache;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.ChartSource
{
    [Export(InstanceKind.Single, typeof(IChartSourceRepository))]
    public class ChartSourceRepository : IChartSourceRepository, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ChartSourceRepository");

        private readonly IChartSourceCacheProvider _chartSourceCacheProvider;
        private readonly IChartSourceLiveDataProvider _chartSourceLiveDataProvider;
        private readonly IChartSourceOriginFactory _chartSourceOriginFactory;
        /// <summary>
        /// Outer key is the symbol name, compared with StringComparer.OrdinalIgnoreCase, so
        /// "eurusd" and "EURUSD" share an entry; inner key is the frame period.
        /// </summary>
        private readonly Dictionary<string, Dictionary<ChartFramePeriod, IChartSourceOrigin>> _origins;
        private readonly IChartSourceOriginUnloadScheduler _unloadScheduler;

        public ChartSourceRepository(IChartSourceOriginFactory chartSourceOriginFactory, 
            IChartSourceCacheProvider chartSourceCacheProvider, 
            IChartSourceLiveDataProvider chartSourceLiveDataProvider,
            IFactory<IChartSourceOriginUnloadScheduler> unloadSchedulerFactory)
        {
            _origins = new Dictionary<string, Dictionary<ChartFramePeriod, IChartSourceOrigin>>(
                StringComparer.OrdinalIgnoreCase);
            _chartSourceOriginFactory = chartSourceOriginFactory;
            _chartSourceCacheProvider = chartSourceCacheProvider;
            _chartSourceLiveDataProvider = chartSourceLiveDataProvider;
            _unloadScheduler = unloadSchedulerFactory.Create();

            _chartSourceLiveDataProvider.LiveQuoteReceived += OnLiveDataReceived;
            _chartSourceLiveDataProvider.LiveTimeBarReceived += OnLiveTimeBarReceived;
            _unloadScheduler.UnloadAttempt += OnUnloadAttempt;
        }

        #region Base members

        public IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod)
        {
            // Repeated calls for the same symbol and period return tokens from the same origin.
            return GetSourceOrigin(symbolName, framePeriod).CreateToken();
        }

        public void ReloadAsync(string symbolName)
        {
            // Live-data state and cache for the symbol are cleared first, then every existing
            // origin of that symbol starts a fresh load.
            _chartSourceLiveDataProvider.Cleanup(symbolName);
            _chartSourceCacheProvider.CleanCache(symbolName);
            foreach (var origin in EnumerateOrigins(symbolName))
                origin.ReloadAsync();
        }

        #endregion

        private void OnLiveTimeBarReceived(LiveTimeBarReceivedEventArgs liveTimeBarReceivedEventArgs)
        {
            var listeners = EnumerateOrigins(liveTimeBarReceivedEventArgs.SymbolName).
                OfType<ILiveTimeBarListener>().
                Where(origin => origin.TimeFrame == liveTimeBarReceivedEventArgs.TimeFrame);

            foreach (var listener in listeners)
                listener.HandleLiveBar(liveTimeBarReceivedEventArgs.TrendBar, true);
        }

        private void OnLiveDataReceived(string symbolName, ChartQuote liveQuote)
        {
            var symbolOrigins = EnumerateOrigins(symbolName);
            // Every origin of the symbol that implements ILiveQuoteListener gets the quote,
            // whatever its frame period.
            foreach (var origin in symbolOrigins.OfType<ILiveQuoteListener>())
                origin.HandleLiveQuote(liveQuote);
        }

        private IChartSourceOrigin GetSourceOrigin(string symbolName, ChartFramePeriod framePeriod)
        {
            if (_origins.TryGetValue(symbolName, out var symbolOrigins))
            {
                if (symbolOrigins.TryGetValue(framePeriod, out var existingOriginByFramePeriod))
                    return existingOriginByFramePeriod;
            }

            // Also covers a symbol entry that exists but lacks this period: the lookup above set
            // symbolOrigins, so a second inner dictionary is not created.
            if (symbolOrigins == null)
            {
                symbolOrigins = new Dictionary<ChartFramePeriod, IChartSourceOrigin>();
                _origins[symbolName] = symbolOrigins;
            }

            var origin = _chartSourceOriginFactory.Create(symbolName, framePeriod, this);
            // Initialize runs before the origin is stored, so the origin starts its reload from
            // cache and server before it becomes reachable here.
            origin.Initialize();
            symbolOrigins[framePeriod] = origin;
            origin.TokensRevoked += OnOriginTokensRevoked;

            _logger.Info($"Chart source created ({symbolName}, {framePeriod.ToShortName()})");

            return origin;
        }

        private void OnOriginTokensRevoked(IChartSourceOrigin origin)
        {
            _unloadScheduler.ScheduleUnload(origin);
        }

        private void OnUnloadAttempt(IChartSourceOrigin origin)
        {
            // A token may be taken again between scheduling and the attempt; such an origin is
            // kept.
            if (origin.HasActiveTokens)
                return;
            UnloadInternal(origin);
        }

        private void UnloadInternal(IChartSourceOrigin origin)
        {
            if (_origins.TryGetValue(origin.SymbolName, out var symbolOrigins))
            {
                // Only the period entry is removed; the symbol's inner dictionary stays in the map
                // even if it becomes empty.
                symbolOrigins.Remove(origin.FramePeriod);
            }

            origin.TokensRevoked -= OnOriginTokensRevoked;
            origin.Dispose();

            _logger.Info($"Chart source destroyed ({origin.SymbolName}, {origin.FramePeriod.ToShortName()})");
        }

        private IEnumerable<IChartSourceOrigin> EnumerateOrigins()
        {
            // Keys are copied, so origins can be added or unloaded while the caller iterates.
            var symbolNames = _origins.Keys.ToArray();

            foreach (var symbolName in symbolNames)
                foreach (var origin in EnumerateOrigins(symbolName))
                    yield return origin;
        }

        private IEnumerable<IChartSourceOrigin> EnumerateOrigins(string symbolName)
        {
            if (!_origins.TryGetValue(symbolName, out var symbolOrigins))
                yield break;
             
            // Iterates a copy, so handlers may change symbolOrigins during enumeration.
            var originsSnapshot = symbolOrigins.ToDictionary(pair => pair.Key, pair => pair.Value);

            foreach (var pair in originsSnapshot)
            {
                // Skips entries removed, or replaced by another instance, since the snapshot, so a
                // disposed origin is never yielded.
                var isStillActive = symbolOrigins.TryGetValue(pair.Key, out var existingItem) && ReferenceEquals(existingItem, pair.Value);
                if (isStillActive)
                    yield return existingItem;
            }
        }

        #region IDisposable

        public void Dispose()
        {
            // Events are detached before the origins are disposed, so no live data or unload
            // attempt reaches an origin being disposed.
            _chartSourceLiveDataProvider.LiveQuoteReceived -= OnLiveDataReceived;
            _chartSourceLiveDataProvider.LiveTimeBarReceived-= OnLiveTimeBarReceived;
            _unloadScheduler.UnloadAttempt -= OnUnloadAttempt;
            foreach (var origin in EnumerateOrigins())
            {
                origin.TokensRevoked -= OnOriginTokensRevoked;
                origin.Dispose();
            }
            // Disposed last, after every origin it could target has been detached and disposed.
            _unloadScheduler.Dispose();
        }

        #endregion
    }
}
